/*
 * Opens a dialog for editing one equipment item inside a nested XPO unit of work, so edits stay
 * apart from the parent session until committed. The constructor copies the item into that nested
 * session and gives both to a general page and a checks page. Choosing a link in the navigation
 * bar swaps which page fills the main panel. Apply commits the nested changes to the parent
 * session, closing with OK commits them, and any other close rolls them back.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal partial class EquipmentChecksView : DialogView
    {
        private NestedUnitOfWork session;
        private EquipmentItem item;
        private BasePage currentPage;
        private EquipmentChecksPage pageChecks;
        private EquipmentGeneralPage pageGeneral;

        public EquipmentChecksView(EquipmentItem item)
        {
            this.InitializeComponent();

            this.session = ((Session)Context.Session).BeginNestedUnitOfWork();
            // GetNestedObject returns the nested session's copy of the passed item. The pages edit
            // this copy, which is why commit or rollback decides whether their edits reach the
            // parent session.
            this.item = this.session.GetNestedObject<EquipmentItem>(item);

            this.pageGeneral = new EquipmentGeneralPage(this.item, this.session);
            this.pageChecks = new EquipmentChecksPage(this.item, this.session);

            // Selects the General link. Pages are placed in the panel only by the selection
            // handler, so this picks which page is seen first.
            this.nbgNavigation.SelectedLinkIndex = 0;

            this.nbcMain.CursorChanged += delegate(object sender, EventArgs e)
            {
                // Keeps an arrow cursor over the bar's links instead of the hand cursor, matching
                // the arrow cursor the designer sets for hot-tracked items.
                if (Cursor.Current == Cursors.Hand) this.nbcMain.SetCursor(Cursors.Arrow);
            };           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.session != null)
            {
                this.session.Dispose();
                this.session = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnSaveLayout()
        {
            base.OnSaveLayout();
        }
        protected override void OnLoadLayout()
        {
            base.OnLoadLayout();
        }

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.Text = this.Strings["View.Title"];
            this.Caption = this.Strings["View.Caption"];
            this.Description = this.Strings["View.Description"];
        }

        private void nbcMain_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            if (e.Link.Item == this.lnkGeneral)
                this.ShowPage(this.pageGeneral);
            else if (e.Link.Item == this.lnkChecks)
            {
                // Refreshes the checks page's data each time its link is chosen, before the page
                // is shown.
                this.pageChecks.UpdateData();
                this.ShowPage(this.pageChecks);
            }
        }

        private void ShowPage(BasePage page)
        {
            if (this.currentPage != page)
            {
                // Hides the previous page instead of disposing it, so each page keeps its state
                // between switches. Choosing the page already shown does nothing.
                if (this.currentPage != null) this.currentPage.Visible = false;
                page.Parent = this.pnlMain;
                page.Dock = DockStyle.Fill;
                page.Visible = true;
                this.pnlMain.Text = this.nbcMain.SelectedLink.Caption;
                this.currentPage = page;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.DialogResult == DialogResult.OK)
                this.ApplyChanges();
            else
                this.session.RollbackTransaction();
        }

        protected override void OnApplyButtonClick()
        {
            this.ApplyChanges();
        }
        
        private void ApplyChanges()
        {
            this.session.CommitChanges();
        }
    }
}
