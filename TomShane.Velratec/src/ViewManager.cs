/*
 * Manages saved grid layouts through a Views submenu. Each layout named "prefix.name" becomes a
 * check item, and three fixed items at the bottom save, rename and delete layouts. SetupViews
 * builds the fixed items once per grid and then calls UpdateViews, which rebuilds the check items
 * from the database and checks the last used layout. Every handler finds its grid, menu and
 * callback through the ViewTag stored in the item's Tag. All layout reads and writes share one
 * static UnitOfWork, and the chosen layout id is kept in Context.Options under "prefix.LastView".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    static class ViewManager
    {
        #region Members

        /// <summary>
        /// Shared by every grid and kept for the application's lifetime. Each change is committed
        /// at once, so the LayoutData objects held in menu tags stay attached to this session.
        /// </summary>
        static UnitOfWork session = new UnitOfWork();
        static Localization strings = new Localization("ViewManager");

        #endregion

        #region Methods

        // Hack to convert old layouts to the new view names
        public static void ConvertLegacyView(string prefix, GridView gridView)
        {
            // Matches a layout of Type 0 whose whole name equals the prefix, ignoring case, and
            // renames it to the prefix, a dot and the localized custom text.
            var view = session.Query<LayoutData>().FirstOrDefault(x => x.Type == 0 && x.Name.ToLower() == prefix.ToLower());
            if (view != null)
            {
                view.Name = GetFullViewName(prefix, strings["Text.Custom"]);
                session.CommitChanges();
            }
        }

        /// <summary>
        /// Call once per menu: each call appends another Save, Rename and Delete group, and
        /// UpdateViews relies on exactly three fixed links at the end of the menu.
        /// </summary>
        public static void SetupViews(string prefix, BarSubItem rootItem, GridView gridView, Action viewChanged = null)
        {
            ConvertLegacyView(prefix, gridView);

            var barManager = rootItem.Manager;
            barManager.ForceInitialize();
            rootItem.Caption = strings["MenuItem.Views"];
            rootItem.MenuCaption = strings["Menu.Caption"];
            rootItem.ShowMenuCaption = true;
            rootItem.Glyph = Properties.Resources.Views;
            rootItem.LargeGlyph = Properties.Resources.Views_;
            rootItem.PaintStyle = BarItemPaintStyle.CaptionInMenu;
            rootItem.MenuDrawMode = MenuDrawMode.Default;
            rootItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;

            // Shared by the three fixed items. Its LayoutData stays null because the handlers look
            // up the checked layout from the menu each time.
            ViewTag viewTag = new ViewTag()
            {
                Prefix = prefix,
                GridView = gridView,
                RootItem = rootItem,
                LayoutData = null,
                ViewChanged = viewChanged
            };

            BarItem itemSave = new BarButtonItem(barManager, strings["MenuItem.Save"]);
            itemSave.Name = "bmiViewSaveAs";
            itemSave.ItemClick += new ItemClickEventHandler(ViewSave_Click);
            itemSave.Tag = viewTag;
            BarItem itemRename = new BarButtonItem(barManager, strings["MenuItem.Rename"]);
            itemRename.Name = "bmiViewRename";
            itemRename.ItemClick += new ItemClickEventHandler(ViewRename_Click);
            itemRename.Tag = viewTag;
            BarItem itemDelete = new BarButtonItem(barManager, strings["MenuItem.Delete"]);
            itemDelete.Name = "bmiViewDelete";
            itemDelete.ItemClick += new ItemClickEventHandler(ViewDelete_Click);
            itemDelete.Tag = viewTag;

            // End of menu
            rootItem.AddItem(itemSave).BeginGroup = true;
            rootItem.AddItem(itemRename);
            rootItem.AddItem(itemDelete);

            // Update list
            UpdateViews(prefix, rootItem, gridView, viewChanged);
        }

        /// <summary>
        /// Replaces the check items that sit above the fixed group. It is called after setup and
        /// after every save, rename and delete.
        /// </summary>
        static void UpdateViews(string prefix, BarSubItem rootItem, GridView gridView, Action viewChanged)
        {
            // Get selected view OID
            int layoutId = Context.Options[prefix + ".LastView", true].ToInt(0);
            // An id with no layout behind it, including a missing option read as 0, falls back to
            // 0, which makes the first layout the checked one.
            if (session.GetObjectByKey<LayoutData>(layoutId) == null) layoutId = 0;

            // The pattern "prefix.%" selects every layout whose name starts with the prefix and a
            // dot, so grids with different prefixes keep separate lists.
            using (XPCollection<LayoutData> layouts = new XPCollection<LayoutData>(session, CriteriaOperator.Parse("Name like ?", prefix + ".%")))
            {
                try
                {
                    // The link three from the end is the Save item; it survives the removal loop
                    // and serves as the insertion point. EndUpdate in finally closes the batch
                    // even if building fails.
                    rootItem.BeginUpdate();

                    // Find first static item
                    BarItemLink firstItem = rootItem.ItemLinks[rootItem.ItemLinks.Count - 3];

                    // Remove dynamic items
                    while (rootItem.ItemLinks.Count > 3) rootItem.ItemLinks[0].Item.Dispose();

                    int index = 0;
                    string name;
                    foreach (LayoutData layout in layouts)
                    {
                        name = GetViewName(prefix, layout);
                        BarButtonItem item = new BarButtonItem(rootItem.Manager, name);
                        item.ButtonStyle = BarButtonStyle.Check;
                        // Using the menu's hash code as the group index makes the items of one
                        // menu act as a radio group, separate from other menus.
                        item.GroupIndex = rootItem.GetHashCode(); ;
                        item.Tag = new ViewTag()
                        {
                            Prefix = prefix,
                            GridView = gridView,
                            RootItem = rootItem,
                            LayoutData = layout,
                            ViewChanged = viewChanged
                        };
                        item.DownChanged += ViewLoad_Click;
                        // Example: with a stored id of 0 only the first layout is checked; with a
                        // stored id of 7 only the layout whose Id is 7 is checked.
                        item.Down = (index++ == 0 && layoutId == 0) || (layout.Id == layoutId);
                        // Each new item is inserted just above Save, so the list keeps the
                        // collection's order.
                        rootItem.InsertItem(firstItem, item);
                    } 

                    // Item state
                    int lastItemIndex = rootItem.ItemLinks.Count - 1;
                    // The last two links are Rename and Delete. They are enabled only when more
                    // than three links exist, which means at least one layout item is present.
                    rootItem.ItemLinks[lastItemIndex - 1].Item.Enabled = 
                        rootItem.ItemLinks[lastItemIndex].Item.Enabled = 
                        rootItem.ItemLinks.Count > 3;
                }
                finally
                {
                    rootItem.EndUpdate();
                }
            }
        }

        static string GetViewName(string prefix, LayoutData view)
        {
            // Removes the prefix and its dot. Example: prefix "Grid" and name "Grid.Wide" give
            // IndexOf 0, a start of 0 + 4 + 1 = 5, and the result "Wide". A null layout gives an
            // empty string.
            return view == null ? "" : view.Name.Substring(view.Name.IndexOf(prefix) + prefix.Length + 1);
        }

        static string GetFullViewName(string prefix, string name)
        {
            return prefix + "." + name;
        }

        #endregion

        #region Events

        static void ViewLoad_Click(object sender, ItemClickEventArgs e)
        {
            // Acts only when the item is now down, so a change to unchecked does nothing.
            if (((BarButtonItem)e.Item).Down)
            {
                // Load selected view
                ViewTag tag = (ViewTag)e.Item.Tag;
                LayoutData.LoadLayout(null, tag.LayoutData.Name, (GridView)tag.GridView);

                // Select last view
                SaveLastView(tag.Prefix, tag.LayoutData);

                // Fire callback
                if (tag.ViewChanged != null) tag.ViewChanged();
            }
        }

        static void ViewSave_Click(object sender, ItemClickEventArgs e)
        {
            // The default is the checked layout's short name, or the localized new-view text when
            // no layout is checked. Cancel or an empty name saves nothing.
            string newViewName = strings["Text.NewView"];

            // Current view name
            ViewTag tag = (ViewTag)e.Item.Tag;
            var currentView = GetSelectedView(tag.RootItem);
            if (currentView != null) newViewName = GetViewName(tag.Prefix, currentView);

            // Let user input view name
            if (Helpers.InputBox(strings["Text.SaveView"], strings["Text.Name", ":"], 32, ref newViewName) == DialogResult.OK && !String.IsNullOrEmpty(newViewName))
            {
                // Save
                LayoutData layout = LayoutData.SaveLayout(null, GetFullViewName(tag.Prefix, newViewName), tag.GridView);

                // A null result from SaveLayout leaves both the menu and the stored last view
                // unchanged.
                if (layout != null)
                {
                    // Select last view
                    SaveLastView(tag.Prefix, layout);

                    // Update views
                    UpdateViews(tag.Prefix, tag.RootItem, tag.GridView, tag.ViewChanged);
                }
            }
        }

        /// <summary>
        /// Returns early when no layout item is checked. The new name gets the prefix added back,
        /// and cancel or an empty name leaves the layout unchanged.
        /// </summary>
        static void ViewRename_Click(object sender, ItemClickEventArgs e)
        {
            string newViewName = "";

            // Selected view
            ViewTag tag = (ViewTag)e.Item.Tag;
            var currentView = GetSelectedView(tag.RootItem);
            if (currentView != null) newViewName = GetViewName(tag.Prefix, currentView);
            else return;

            // Let user input view name
            if (Helpers.InputBox(strings["Text.RenameView"], strings["Text.Name", ":"], 32, ref newViewName) == DialogResult.OK && !String.IsNullOrEmpty(newViewName))
            {
                // Rename
                currentView.Name = GetFullViewName(tag.Prefix, newViewName);
                // Commits through the shared session that loaded the layout. The stored id does
                // not change, so the rebuild keeps the same item checked under its new name.
                session.CommitChanges();

                // Update views
                UpdateViews(tag.Prefix, tag.RootItem, tag.GridView, tag.ViewChanged);
            }
        }

        /// <summary>
        /// Returns the layout of the first checked item, or null when none is checked. Every link,
        /// including the fixed ones, is cast to BarButtonItemLink.
        /// </summary>
        static LayoutData GetSelectedView(BarSubItem rootItem)
        {
            foreach (BarButtonItemLink item in rootItem.ItemLinks)
                if (item.Item.Down) return ((ViewTag)item.Item.Tag).LayoutData;
            return null;
        }

        static void SaveLastView(string prefix, LayoutData layout)
        {
            // Stores the layout's Id and saves the options immediately; UpdateViews reads this
            // value back to decide which item to check.
            Context.Options[prefix + ".LastView", true].Value = layout.Id;
            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Acts only on the checked layout and only after a Yes in a confirmation box owned by the
        /// grid control. The rebuild that follows drops the deleted item from the menu.
        /// </summary>
        static void ViewDelete_Click(object sender, ItemClickEventArgs e)
        {
            ViewTag tag = (ViewTag)e.Item.Tag;
            var currentView = GetSelectedView(tag.RootItem);
            if (currentView != null)
            {
                // Confirm
                if (XtraMessageBox.Show(tag.GridView.GridControl, String.Format(strings["Message.DeleteConfirmation"], GetViewName(tag.Prefix, currentView)), Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Delete
                    session.Delete(currentView);
                    session.CommitChanges();

                    // Update views
                    UpdateViews(tag.Prefix, tag.RootItem, tag.GridView, tag.ViewChanged);
                }
            }
        }

        #endregion
    }
}
