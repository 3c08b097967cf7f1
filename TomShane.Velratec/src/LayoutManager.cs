/*
 * Manages named screen layouts per prefix through a menu that lists the saved views as checkable
 * entries, followed by three fixed commands: save, rename and delete. Each layout is stored as a
 * LayoutData row named prefix + "." + view name. The id of the last chosen layout is kept in the
 * options under prefix + ".LastLayout". SetupLayouts must run before anything else, because
 * UpdateViews treats the last three menu links as those commands. Every menu item carries a
 * LayoutTag holding the whole context, so the static click handlers need no other state.
 */
using System;
using DevExpress.Xpo;
using TomShane.Velratec.Model;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec {
    static class LayoutManager {
        /// <summary>
        /// One session is shared by every prefix; renames and deletes are committed through it.
        /// </summary>
        static UnitOfWork session = new UnitOfWork();
        static Localization strings = new Localization("LayoutManager");

        /// <summary>
        /// The command items get a tag whose LayoutData is null. Their handlers find the target
        /// view through GetSelectedView instead.
        /// </summary>
        public static void SetupLayouts(string prefix, BarSubItem rootItem, TabbedView documents, DockManager docks, Action viewChanged) {
            var mgr = rootItem.Manager;
            mgr.ForceInitialize();

            rootItem.MenuCaption = strings["Menu.Caption"];
            rootItem.ShowMenuCaption = true;
            rootItem.MenuDrawMode = MenuDrawMode.Default;

            var tag = new LayoutTag() { Prefix = prefix, Documents = documents, Docks = docks, RootItem = rootItem, LayoutData = null, ViewChanged = viewChanged };

            var item = new BarButtonItem(mgr, strings["MenuItem.Save"]) { Name = "bmiViewSaveAs" };
            item.ItemClick += new ItemClickEventHandler(ViewSave_Click);
            item.Tag = tag;
            var bmiViewRename = new BarButtonItem(mgr, strings["MenuItem.Rename"]) { Name = "bmiViewRename" };
            bmiViewRename.ItemClick += new ItemClickEventHandler(ViewRename_Click);
            bmiViewRename.Tag = tag;
            var bmiViewDelete = new BarButtonItem(mgr, strings["MenuItem.Delete"]) { Name = "bmiViewDelete" };
            bmiViewDelete.ItemClick += new ItemClickEventHandler(ViewDelete_Click);
            bmiViewDelete.Tag = tag;

            // BeginGroup draws a separator between the view entries, which are inserted above, and
            // the commands.
            rootItem.AddItem(item).BeginGroup = true;
            rootItem.AddItem(bmiViewRename);
            rootItem.AddItem(bmiViewDelete);

            // reload and documentsOnly are both true here, so startup restores only the document
            // part of the checked view.
            UpdateViews(prefix, rootItem, documents, docks, viewChanged, true, true);
        }

        /// <summary>
        /// Restores only the dock panels of the last layout, because documents is passed as null.
        /// When the stored id finds no layout, nothing is loaded.
        /// </summary>
        public static void LoadLastDocks(string prefix, DockManager docks) {
            var id = Context.Options[prefix + ".LastLayout", true].ToInt(0);
            var layout = session.GetObjectByKey<LayoutData>(id);
            if (layout != null) {
                LayoutData.LoadLayout(layout.Name, null, docks, false);
            }
        }

        /// <summary>
        /// Rebuilds the view entries above the three commands. Optionally it loads whichever entry
        /// ends up checked.
        /// </summary>
        static void UpdateViews(string prefix, BarSubItem rootItem, TabbedView documents, DockManager docks, Action viewChanged, bool reload, bool documentsOnly) {
            // The pattern matches names that start with the prefix and a dot. For example, "Main"
            // matches "Main.Default" but not "MainX.Default".
            var views = new XPCollection<LayoutData>(session, CriteriaOperator.Parse("Name like ?", prefix + ".%"));
            try {
                var lastViewId = Context.Options[prefix + ".LastLayout", true].ToInt(0);
                var lastView = session.GetObjectByKey<LayoutData>(lastViewId);
                // An id whose layout no longer exists is reset to 0, so the first entry gets
                // checked instead.
                if (lastView == null) lastViewId = 0;

                rootItem.BeginUpdate();
                // Taken before the old entries are removed, this link is the Save command, and new
                // entries are inserted in front of it.
                var insertLink = rootItem.ItemLinks[rootItem.ItemLinks.Count - 3];

                // Disposing an item removes its link, so the loop ends when only the three
                // commands remain.
                while (rootItem.ItemLinks.Count > 3) {
                    rootItem.ItemLinks[0].Item.Dispose();
                }

                int count = 0;
                foreach (var layout in views) {
                    var viewName = GetViewName(prefix, layout);
                    var barItem = new BarButtonItem(rootItem.Manager, viewName);
                    barItem.ButtonStyle = BarButtonStyle.Check;
                    // Sharing one GroupIndex makes the check entries in this menu mutually
                    // exclusive.
                    barItem.GroupIndex = rootItem.GetHashCode();
                    barItem.Tag = new LayoutTag() { Prefix = prefix, Documents = documents, Docks = docks, RootItem = rootItem, LayoutData = layout, ViewChanged = viewChanged };
                    // The first entry is checked when no valid last id exists, and otherwise the
                    // entry with the matching id. For example, lastViewId 0 with views A and B
                    // checks A. Down is set before DownChanged is subscribed, so no load fires
                    // here.
                    barItem.Down = (count++ == 0 && lastViewId == 0) || layout.Id == lastViewId;
                    barItem.DownChanged += new ItemClickEventHandler(ViewLoad_Click);

                    if (reload && barItem.Down) {
                        LoadLayout((LayoutTag)barItem.Tag, documentsOnly);
                    }

                    rootItem.InsertItem(insertLink, barItem);
                }

                // Rename and Delete, the last two links, are enabled only when at least one view
                // entry exists.
                int last = rootItem.ItemLinks.Count - 1;
                rootItem.ItemLinks[last - 1].Item.Enabled = rootItem.ItemLinks[last].Item.Enabled = rootItem.ItemLinks.Count > 3;
            }
            finally {
                rootItem.EndUpdate();
                views.Dispose();
            }
        }

        /// <summary>
        /// Strips the prefix and its dot. For example, "Main.Default" with prefix "Main" gives
        /// "Default", and a null view gives "".
        /// </summary>
        static string GetViewName(string prefix, LayoutData view) {
            return view != null ? view.Name.Substring(view.Name.IndexOf(prefix) + prefix.Length + 1) : "";
        }

        static string GetFullViewName(string prefix, string name) {
            return prefix + "." + name;
        }

        static void ViewLoad_Click(object sender, ItemClickEventArgs e) {
            // DownChanged fires on both checking and unchecking, so only the newly checked entry
            // loads.
            if ((e.Item as BarButtonItem).Down) {
                var tag = (LayoutTag)e.Item.Tag;
                LoadLayout(tag, false);
            }
        }

        /// <summary>
        /// After loading, the layout is recorded as the last one, the optional callback runs, and
        /// the main view's layout checks are synced.
        /// </summary>
        static void LoadLayout(LayoutTag tag, bool documentsOnly) {
            LayoutData.LoadLayout(tag.LayoutData.Name, tag.Documents, tag.Docks, documentsOnly);
            SaveLastView(tag.Prefix, tag.LayoutData);
            if (tag.ViewChanged != null) tag.ViewChanged();
            Context.MainModule.View.SyncLayoutChecks();
        }

        /// <summary>
        /// The suggested name is the checked view's name, or the default new-layout text when none
        /// is checked.
        /// </summary>
        static void ViewSave_Click(object sender, ItemClickEventArgs e) {
            var name = strings["Text.NewLayout"];
            var tag = (LayoutTag)e.Item.Tag;
            var layout = GetSelectedView(tag.RootItem);
            if (layout != null) name = GetViewName(tag.Prefix, layout);
            // Cancelling or entering an empty name does nothing. The name is limited to 32
            // characters.
            if (Helpers.InputBox(strings["Text.SaveLayout"], strings["Text.Name", ":"], 32, ref name) == DialogResult.OK && !String.IsNullOrEmpty(name)) {
                var newLayout = LayoutData.SaveLayout(GetFullViewName(tag.Prefix, name), tag.Documents, tag.Docks);
                if (newLayout != null) {
                    SaveLastView(tag.Prefix, newLayout);
                    // reload is false because the screen already shows what was just saved.
                    UpdateViews(tag.Prefix, tag.RootItem, tag.Documents, tag.Docks, tag.ViewChanged, false, false);
                }
            }
        }

        static void ViewRename_Click(object sender, ItemClickEventArgs e) {
            string name = "";
            var tag = (LayoutTag)e.Item.Tag;
            var layout = GetSelectedView(tag.RootItem);
            // With no checked view there is nothing to rename, so the handler returns.
            if (layout != null)
                name = GetViewName(tag.Prefix, layout);
            else
                return;
            if (Helpers.InputBox(strings["Text.RenameLayout"], strings["Text.Name", ":"], 32, ref name) == DialogResult.OK && !String.IsNullOrEmpty(name)) {
                // The prefix is kept so the renamed row still matches this menu's query.
                layout.Name = GetFullViewName(tag.Prefix, name);
                session.CommitChanges();
                UpdateViews(tag.Prefix, tag.RootItem, tag.Documents, tag.Docks, tag.ViewChanged, false, false);
            }
        }

        static LayoutData GetSelectedView(BarSubItem rootItem) {
            // Every link is cast to BarButtonItemLink; the first checked item's tag supplies the
            // result.
            foreach (BarButtonItemLink link in rootItem.ItemLinks) {
                if (link.Item.Down)
                    return ((LayoutTag)link.Item.Tag).LayoutData;
            }
            return null;
        }

        static void SaveLastView(string prefix, LayoutData layout) {
            // The id is written and saved at once, so a restart restores this view.
            Context.Options[prefix + ".LastLayout", true].Value = layout.Id;
            Context.Options.SaveChanges();
        }

        static void ViewDelete_Click(object sender, ItemClickEventArgs e) {
            var tag = (LayoutTag)e.Item.Tag;
            var layout = GetSelectedView(tag.RootItem);
            if (layout != null && XtraMessageBox.Show(Context.MainModule.View as IWin32Window, String.Format(strings["Message.DeleteConfirmation"], GetViewName(tag.Prefix, layout)), Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                session.Delete(layout);
                session.CommitChanges();
                // After the delete, the stored id no longer finds a layout. The first remaining
                // view is therefore checked and, with reload true, loaded.
                UpdateViews(tag.Prefix, tag.RootItem, tag.Documents, tag.Docks, tag.ViewChanged, true, false);
            }
        }
    }
}
