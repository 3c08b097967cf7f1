/*
 * Shows the datafile, backup and maintenance settings, loads the editors from ConfigFile when the
 * base page asks for setup, and exposes their current values through read-only properties for code
 * outside this class. Both path editors share one Validating handler that rejects text FileInfo
 * cannot parse, and one InvalidValue handler that picks the error text by editor. The reset
 * buttons each ask for confirmation, then open a fresh UnitOfWork, delete the matching records and
 * commit before showing a success message. The maintenance button runs nothing here; it only
 * records the user's answer in ConfigFile.PerformMaintenance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting.Messaging;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec {
    internal partial class OptionsMaintenancePage : BasePage {
        public OptionsMaintenancePage() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the editor text as typed, with no trimming or validation of its own.
        /// </summary>
        public string DatafilePath {
            get { return txtDatafile.Text; }
        }
        public string BackupPath {
            get { return txtBackup.Text; }
        }
        public bool PerformBackup {
            get { return chkBackup.Checked; }
        }

        protected override void OnLocalizeStrings() {
            base.OnLocalizeStrings();

            grpDatafile.Caption = Strings["MaintenancePage.Group.Datafile"];
            grpBackup.Caption = Strings["MaintenancePage.Group.Backup"];
            grpMaintenance.Caption = Strings["MaintenancePage.Group.Maintenance"];


            // Both browse buttons share one caption key.
            btnDatafile.Text = Strings["MaintenancePage.Button.Browse"];
            btnBackup.Text = Strings["MaintenancePage.Button.Browse"];
            btnMaintenance.Text = Strings["MaintenancePage.Button.PerformMaintenance"];
            btnResetActivity.Text = Strings["MaintenancePage.Button.ResetActivitySync"];
            btnResetHealth.Text = Strings["MaintenancePage.Button.ResetHealthSync"];
            btnResetLayouts.Text = Strings["MaintenancePage.Button.ResetLayouts"];

            chkBackup.Text = Strings["MaintenancePage.Check.Backup"];
        }

        /// <summary>
        /// Copies the stored configuration into the editors, so edits made earlier on the page are
        /// replaced by the saved values.
        /// </summary>
        protected override void OnSetupEditors() {
            txtDatafile.Text = ConfigFile.DatafilePath;
            txtBackup.Text = ConfigFile.BackupPath;
            chkBackup.Checked = ConfigFile.PerformBackup;
        }

        private void btnMaintenance_Click(object sender, EventArgs e) {
            // The answer overwrites the flag each time: Yes stores true, No stores false, so a
            // later No clears an earlier Yes.
            ConfigFile.PerformMaintenance = XtraMessageBox.Show(this, Strings["MaintenancePage.Message.CannotPerformMaintenance"],
                Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
        private void btnResetActivity_Click(object sender, EventArgs e) {
            if(XtraMessageBox.Show(this, Strings["MaintenancePage.Message.ConfirmActivitySyncReset"],
                Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                // Each click opens its own UnitOfWork, and the using blocks dispose the session
                // and the collection even if the delete or commit throws.
                using(UnitOfWork session = new UnitOfWork())
                using(XPCollection<Model.SyncData> syncs = new XPCollection<Model.SyncData>(session, CriteriaOperator.Parse("Type = ?", SyncType.Activity))) {
                    // The delete takes effect only at CommitChanges; if the commit throws, the
                    // success message below is not shown.
                    session.Delete(syncs);
                    session.CommitChanges();
                    XtraMessageBox.Show(this, Strings["MaintenancePage.Message.ActivitySyncResetSuccessful"],
                        Global.Strings["Information"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnResetHealth_Click(object sender, EventArgs e) {
            if(XtraMessageBox.Show(this, Strings["MaintenancePage.Message.ConfirmHealthSyncReset"],
                Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                using(UnitOfWork session = new UnitOfWork())
                using(XPCollection<Model.SyncData> syncs = new XPCollection<Model.SyncData>(session, CriteriaOperator.Parse("Type = ?", SyncType.Health))) {
                    session.Delete(syncs);
                    session.CommitChanges();
                    XtraMessageBox.Show(this, Strings["MaintenancePage.Message.HealthSyncResetSuccessful"],
                       Global.Strings["Information"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnBackup_Click(object sender, EventArgs e) {
            dlgFolder.SelectedPath = txtBackup.Text;
            if(dlgFolder.ShowDialog(this) == DialogResult.OK) { 
                txtBackup.Text = dlgFolder.SelectedPath;
                // Ends the pending edit on the binding manager for Context.Options, so the new
                // path reaches the bound data without waiting for the editor to lose focus.
                BindingContext[Context.Options].EndCurrentEdit();
            }
        }
        private void btnDatafile_Click(object sender, EventArgs e) {
            dlgOpen.FileName = txtDatafile.Text;
            if(dlgOpen.ShowDialog(this) == DialogResult.OK) {
                // A Cancel in the dialog leaves the text and the binding untouched.
                txtDatafile.Text = dlgOpen.FileName;
                BindingContext[Context.Options].EndCurrentEdit();
            }
        }
        /// <summary>
        /// Only checks that the text is a syntactically valid path; the file or folder need not
        /// exist. For example an empty string makes the FileInfo constructor throw, so Cancel
        /// becomes true and focus stays in the editor.
        /// </summary>
        private void PathValidate(object sender, CancelEventArgs e) {
            try {
                new FileInfo((sender as TextEdit).Text);
                e.Cancel = false;
            } catch {
                e.Cancel = true;
            }
        }
        private void btnResetLayouts_Click(object sender, EventArgs e) {
            if(XtraMessageBox.Show(this, Strings["MaintenancePage.Message.ConfirmLayoutReset"],
                Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                using(UnitOfWork session = new UnitOfWork())
                using(XPCollection<Model.LayoutData> layouts = new XPCollection<Model.LayoutData>(session)) {
                    // The flag is set before the delete and commit run.
                    Context.ResetLayout = true;
                    session.Delete(layouts);
                    session.CommitChanges();
                    XtraMessageBox.Show(this, Strings["MaintenancePage.Message.LayoutResetSuccessful"],
                         Global.Strings["Information"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e) {
            // Editors other than these two keep whatever ErrorText the event already carries.
            if(sender == txtDatafile) {
                e.ErrorText = Strings["MaintenancePage.Text.InvalidDatafile"];
            } else if(sender == txtBackup) {
                e.ErrorText = Strings["MaintenancePage.Text.InvalidPath"];
            }
        }

        private void chkBackup_CheckedChanged(object sender, EventArgs e) {
            
        }
    }
}
