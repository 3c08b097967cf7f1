namespace TomShane.Velratec {
    partial class OptionsMaintenancePage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.grpDatafile = new TomShane.Velratec.GroupLabel();
            this.grpBackup = new TomShane.Velratec.GroupLabel();
            this.grpMaintenance = new TomShane.Velratec.GroupLabel();
            this.txtDatafile = new TomShane.Velratec.TextEditEx();
            this.btnDatafile = new DevExpress.XtraEditors.SimpleButton();
            this.txtBackup = new TomShane.Velratec.TextEditEx();
            this.btnBackup = new DevExpress.XtraEditors.SimpleButton();
            this.chkBackup = new DevExpress.XtraEditors.CheckEdit();
            this.btnMaintenance = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetActivity = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetHealth = new DevExpress.XtraEditors.SimpleButton();
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.btnResetLayouts = new DevExpress.XtraEditors.SimpleButton();
            this.grpLine = new TomShane.Velratec.GroupLine();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatafile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBackup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDatafile
            // 
            this.grpDatafile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grpDatafile.Caption = "-";
            this.grpDatafile.DownImage = null;
            this.grpDatafile.Location = new System.Drawing.Point(8, 16);
            this.grpDatafile.LockButtonVisible = false;
            this.grpDatafile.Name = "grpDatafile";
            this.grpDatafile.Size = new System.Drawing.Size(352, 20);
            this.grpDatafile.TabIndex = 0;
            this.grpDatafile.TabStop = false;
            this.grpDatafile.UpImage = null;
            // 
            // grpBackup
            // 
            this.grpBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grpBackup.Caption = "-";
            this.grpBackup.DownImage = null;
            this.grpBackup.Location = new System.Drawing.Point(8, 112);
            this.grpBackup.LockButtonVisible = false;
            this.grpBackup.Name = "grpBackup";
            this.grpBackup.Size = new System.Drawing.Size(352, 20);
            this.grpBackup.TabIndex = 3;
            this.grpBackup.TabStop = false;
            this.grpBackup.UpImage = null;
            // 
            // grpMaintenance
            // 
            this.grpMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grpMaintenance.Caption = "-";
            this.grpMaintenance.DownImage = null;
            this.grpMaintenance.Location = new System.Drawing.Point(8, 208);
            this.grpMaintenance.LockButtonVisible = false;
            this.grpMaintenance.Name = "grpMaintenance";
            this.grpMaintenance.Size = new System.Drawing.Size(352, 20);
            this.grpMaintenance.TabIndex = 7;
            this.grpMaintenance.TabStop = false;
            this.grpMaintenance.UpImage = null;
            // 
            // txtDatafile
            // 
            this.txtDatafile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtDatafile.Location = new System.Drawing.Point(16, 48);
            this.txtDatafile.Name = "txtDatafile";
            this.txtDatafile.Size = new System.Drawing.Size(336, 20);
            this.txtDatafile.TabIndex = 1;
            this.txtDatafile.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.InvalidValue);
            this.txtDatafile.Validating += new System.ComponentModel.CancelEventHandler(this.PathValidate);
            // 
            // btnDatafile
            // 
            this.btnDatafile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDatafile.Location = new System.Drawing.Point(280, 72);
            this.btnDatafile.Name = "btnDatafile";
            this.btnDatafile.Size = new System.Drawing.Size(72, 24);
            this.btnDatafile.TabIndex = 2;
            this.btnDatafile.Click += new System.EventHandler(this.btnDatafile_Click);
            // 
            // txtBackup
            // 
            this.txtBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtBackup.Location = new System.Drawing.Point(16, 144);
            this.txtBackup.Name = "txtBackup";
            this.txtBackup.Size = new System.Drawing.Size(336, 20);
            this.txtBackup.TabIndex = 4;
            this.txtBackup.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.InvalidValue);
            this.txtBackup.Validating += new System.ComponentModel.CancelEventHandler(this.PathValidate);
            // 
            // btnBackup
            // 
            this.btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackup.Location = new System.Drawing.Point(280, 168);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(72, 24);
            this.btnBackup.TabIndex = 6;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // chkBackup
            // 
            this.chkBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.chkBackup.Location = new System.Drawing.Point(16, 168);
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.Properties.Caption = "";
            this.chkBackup.Size = new System.Drawing.Size(248, 19);
            this.chkBackup.TabIndex = 5;
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // btnMaintenance
            // 
            this.btnMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnMaintenance.Location = new System.Drawing.Point(16, 240);
            this.btnMaintenance.Name = "btnMaintenance";
            this.btnMaintenance.Size = new System.Drawing.Size(336, 24);
            this.btnMaintenance.TabIndex = 8;
            this.btnMaintenance.Click += new System.EventHandler(this.btnMaintenance_Click);
            // 
            // btnResetActivity
            // 
            this.btnResetActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnResetActivity.Location = new System.Drawing.Point(16, 312);
            this.btnResetActivity.Name = "btnResetActivity";
            this.btnResetActivity.Size = new System.Drawing.Size(136, 24);
            this.btnResetActivity.TabIndex = 10;
            this.btnResetActivity.Click += new System.EventHandler(this.btnResetActivity_Click);
            // 
            // btnResetHealth
            // 
            this.btnResetHealth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetHealth.Location = new System.Drawing.Point(160, 312);
            this.btnResetHealth.Name = "btnResetHealth";
            this.btnResetHealth.Size = new System.Drawing.Size(192, 24);
            this.btnResetHealth.TabIndex = 11;
            this.btnResetHealth.Click += new System.EventHandler(this.btnResetHealth_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.CheckFileExists = false;
            this.dlgOpen.DefaultExt = "data2";
            this.dlgOpen.Filter = "Velratec Datafiles (*.data2)|*.data2";
            // 
            // btnResetLayouts
            // 
            this.btnResetLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnResetLayouts.Location = new System.Drawing.Point(16, 280);
            this.btnResetLayouts.Name = "btnResetLayouts";
            this.btnResetLayouts.Size = new System.Drawing.Size(336, 24);
            this.btnResetLayouts.TabIndex = 9;
            this.btnResetLayouts.Click += new System.EventHandler(this.btnResetLayouts_Click);
            // 
            // grpLine
            // 
            this.grpLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grpLine.Location = new System.Drawing.Point(8, 264);
            this.grpLine.Name = "grpLine";
            this.grpLine.Size = new System.Drawing.Size(352, 16);
            this.grpLine.TabIndex = 12;
            this.grpLine.TabStop = false;
            // 
            // OptionsMaintenancePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnResetLayouts);
            this.Controls.Add(this.btnResetHealth);
            this.Controls.Add(this.btnResetActivity);
            this.Controls.Add(this.btnMaintenance);
            this.Controls.Add(this.chkBackup);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnDatafile);
            this.Controls.Add(this.txtBackup);
            this.Controls.Add(this.txtDatafile);
            this.Controls.Add(this.grpMaintenance);
            this.Controls.Add(this.grpBackup);
            this.Controls.Add(this.grpDatafile);
            this.Controls.Add(this.grpLine);
            this.Name = "OptionsMaintenancePage";
            this.Size = new System.Drawing.Size(368, 374);
            ((System.ComponentModel.ISupportInitialize)(this.txtDatafile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBackup.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupLabel grpDatafile;
        private GroupLabel grpBackup;
        private GroupLabel grpMaintenance;
        private TextEditEx txtDatafile;
        private DevExpress.XtraEditors.SimpleButton btnDatafile;
        private TextEditEx txtBackup;
        private DevExpress.XtraEditors.SimpleButton btnBackup;
        private DevExpress.XtraEditors.CheckEdit chkBackup;
        private DevExpress.XtraEditors.SimpleButton btnMaintenance;
        private DevExpress.XtraEditors.SimpleButton btnResetActivity;
        private DevExpress.XtraEditors.SimpleButton btnResetHealth;
        private System.Windows.Forms.FolderBrowserDialog dlgFolder;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private DevExpress.XtraEditors.SimpleButton btnResetLayouts;
        private GroupLine grpLine;
    }
}
