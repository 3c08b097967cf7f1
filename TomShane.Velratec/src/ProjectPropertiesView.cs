/*
 * Edits the current project's properties in a dialog backed by a nested XPO unit of work. The
 * constructor copies the current project into the nested session and builds a general page and a
 * properties page. The navigation bar's selection handler swaps these pages into the framed group.
 * Before an OK close, and again before any commit, the name must be non-empty and not used by
 * another project. A failed check shows an error and blocks the close or the commit, and closing
 * without OK rolls the nested changes back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal partial class ProjectPropertiesView : DialogView
    {
        private NestedUnitOfWork session;
        private Project project;
        private BasePage currentPage;
        private ProjectGeneralPage pageGeneral;
        private ProjectPropertiesPage pageProperties;
        
        public ProjectPropertiesView()
        {
            this.InitializeComponent();
            this.Buttons = DialogButtons.All;

            this.session = ((Session)Context.Session).BeginNestedUnitOfWork();
            // The pages edit this nested copy, not Context.CurrentProject itself, so nothing
            // reaches the parent session until a commit.
            this.project = this.session.GetNestedObject<Project>(Context.CurrentProject);

            this.pageGeneral = new ProjectGeneralPage(this.project);
            this.pageProperties = new ProjectPropertiesPage(this.session, this.project);

            this.nbgProject.SelectedLinkIndex = 0;

            this.nbcMain.CursorChanged += delegate(object sender, EventArgs e)
            {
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

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.Text = this.Strings["View.Title"];
            this.Caption = this.Strings["View.Caption"];
            this.Description = this.Strings["View.Description"];
            this.nbgProject.Caption = this.Strings["NavGroup.Project"];
            this.lnkGeneral.Caption = this.Strings["NavItem.General"];
            this.lnkProperties.Caption = this.Strings["NavItem.Properties"];
        }
        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();
        }

        private void ShowPage(BasePage page)
        {
            if (this.currentPage != page)
            {
                if (this.currentPage != null) this.currentPage.Visible = false;
                page.Parent = this.grpFrame;
                page.Dock = DockStyle.Fill;
                page.Visible = true;
                // The frame's caption follows the selected link's caption, which OnLocalizeStrings
                // fills from the string table.
                this.grpFrame.Text = this.nbcMain.SelectedLink.Caption;
                this.currentPage = page;
            }
        }
        private void nbcMain_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            if (e.Link.Item == this.lnkGeneral)
                this.ShowPage(this.pageGeneral);
            else if (e.Link.Item == this.lnkProperties)
                this.ShowPage(this.pageProperties);
        }

        /// <summary>
        /// Returns true only for a non-empty name held by no other project. InTransaction makes the
        /// search include uncommitted objects and edits in this session. For example, with another
        /// project already named "Alpha", renaming this one to "Alpha" finds that project and
        /// returns false. Null or empty names also return false.
        /// </summary>
        private bool CheckName(string name)
        {
            if ((name != null) && (name != ""))
                return this.session.FindObject<Project>(PersistentCriteriaEvaluationBehavior.InTransaction,
                    CriteriaOperator.Parse("This != ? and Name == ?", project, name)) == null;
            return false;
        }
        /// <summary>
        /// Runs before OnClosed. When OK was pressed with a bad name, it shows the error and
        /// cancels the close, so the dialog stays open for correction and nothing is committed or
        /// rolled back yet.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            bool invalidName = (this.DialogResult == DialogResult.OK) && !this.CheckName(this.project.Name);
            if (invalidName) this.ShowErrorMessage();
            e.Cancel = (this.DialogResult == DialogResult.OK) && invalidName;
        }
        private void ShowErrorMessage()
        {
            XtraMessageBox.Show(this, Global.Messages["ProjectNameAlreadyExists"], Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            // Checks the name again because the Apply button reaches here without passing through
            // OnClosing. On a bad name nothing is committed and the nested changes stay pending.
            if (!this.CheckName(this.project.Name))
                this.ShowErrorMessage();
            else
                this.session.CommitChanges();
        }
    }
}
