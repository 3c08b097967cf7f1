/*
 * Shows environment settings as dropdowns and check boxes, each bound to a property of
 * Context.Options so that edits are written into that object. InitializeComponent creates and
 * places the controls with "-" as placeholder text. OnLocalizeStrings replaces those placeholders
 * with localized strings. OnSetupEditors fills the dropdown lists and adds the data bindings.
 */
using DevExpress.XtraEditors;
namespace TomShane.Velratec
{
    class OptionsEnvironmentPage : BasePage
    {
        private System.ComponentModel.IContainer components;
        private LookUpEdit txtLanguage;
        private LabelControl lblLanguage;
        private LabelControl lblTimeZone;
        private LookUpEdit txtTimeZone;
        private LookUpEdit txtTheme;
        private LabelControl lblTheme;
        private GroupLine groupLine1;
        private CheckEdit chkAutoRefresh;
        private CheckEdit chkAutoOpenProjects;
        private CheckEdit chkDetectProxy;
        private GroupLine groupLine3;
        private DevExpress.XtraEditors.CheckEdit chkForceLanguage;

        public OptionsEnvironmentPage()
        {
            InitializeComponent();
        }

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            // The labels pass ":" as an extra argument to the string lookup, while the check boxes
            // pass only a key.
            lblLanguage.Text = Strings["EnvironmentPage.Label.Language", ":"];
            lblTimeZone.Text = Strings["EnvironmentPage.Label.TimeZone", ":"];
            lblTheme.Text = Strings["EnvironmentPage.Label.Theme", ":"];

            chkForceLanguage.Text = Strings["EnvironmentPage.Check.ForceLanguage"];
            chkAutoRefresh.Text = Strings["EnvironmentPage.Check.AutoRefresh"];
            chkAutoOpenProjects.Text = Strings["EnvironmentPage.Check.AutoOpenProjects"];
            chkDetectProxy.Text = Strings["EnvironmentPage.Check.DetectProxy"];
        }

        protected override void OnSetupEditors()
        {
            // Language:
            Helpers.SetupLookupEdit(ref txtLanguage, typeof(Language));
            // EditValue of the dropdown is bound to Options.Language, so choosing an item updates
            // that property.
            txtLanguage.DataBindings.Add("EditValue", Context.Options, "Language");

            chkForceLanguage.DataBindings.Add("EditValue", Context.Options, "ForceLanguage");

            // Time zone:
            var zones = System.TimeZoneInfo.GetSystemTimeZones();
            // Every time zone reported by the system is offered, and the Id and DisplayName member
            // names are passed with it; the binding below stores the result in TimeZoneId.
            Helpers.SetupLookupEdit(ref txtTimeZone, zones, "Id", "DisplayName");
            this.txtTimeZone.Properties.DropDownRows = 16;
            txtTimeZone.DataBindings.Add("EditValue", Context.Options, "TimeZoneId");

            // Theme
            Helpers.SetupLookupEdit(ref txtTheme, typeof(Theme));
            txtTheme.DataBindings.Add("EditValue", Context.Options, "Theme");

            // Check Edits                        
            chkAutoOpenProjects.DataBindings.Add("EditValue", Context.Options, "AutoOpenProjects");
            chkAutoRefresh.DataBindings.Add("EditValue", Context.Options, "AutoRefresh");
            chkDetectProxy.DataBindings.Add("EditValue", Context.Options, "DetectProxy");
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit bracket the editors' property setup, and
        /// SuspendLayout/ResumeLayout(false) defer layout until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
            this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.txtTimeZone = new DevExpress.XtraEditors.LookUpEdit();
            this.txtTheme = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTheme = new DevExpress.XtraEditors.LabelControl();
            this.groupLine1 = new TomShane.Velratec.GroupLine();
            this.chkAutoRefresh = new DevExpress.XtraEditors.CheckEdit();
            this.chkAutoOpenProjects = new DevExpress.XtraEditors.CheckEdit();
            this.chkDetectProxy = new DevExpress.XtraEditors.CheckEdit();
            this.groupLine3 = new TomShane.Velratec.GroupLine();
            this.chkForceLanguage = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeZone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoOpenProjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetectProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceLanguage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLanguage
            // 
            this.txtLanguage.Location = new System.Drawing.Point(120, 16);
            this.txtLanguage.Name = "txtLanguage";
            this.txtLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLanguage.Size = new System.Drawing.Size(112, 20);
            this.txtLanguage.TabIndex = 0;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLanguage.Location = new System.Drawing.Point(16, 20);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(96, 13);
            this.lblLanguage.TabIndex = 1;
            this.lblLanguage.Text = "-";
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTimeZone.Location = new System.Drawing.Point(16, 52);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(96, 13);
            this.lblTimeZone.TabIndex = 1;
            this.lblTimeZone.Text = "-";
            // 
            // txtTimeZone
            // 
            this.txtTimeZone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTimeZone.Location = new System.Drawing.Point(120, 48);
            this.txtTimeZone.Name = "txtTimeZone";
            this.txtTimeZone.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTimeZone.Size = new System.Drawing.Size(232, 20);
            this.txtTimeZone.TabIndex = 1;
            // 
            // txtTheme
            // 
            this.txtTheme.Location = new System.Drawing.Point(120, 80);
            this.txtTheme.Name = "txtTheme";
            this.txtTheme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTheme.Size = new System.Drawing.Size(112, 20);
            this.txtTheme.TabIndex = 2;
            // 
            // lblTheme
            // 
            this.lblTheme.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTheme.Location = new System.Drawing.Point(16, 84);
            this.lblTheme.Name = "lblTheme";
            this.lblTheme.Size = new System.Drawing.Size(96, 13);
            this.lblTheme.TabIndex = 1;
            this.lblTheme.Text = "-";
            // 
            // groupLine1
            // 
            this.groupLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupLine1.Location = new System.Drawing.Point(8, 104);
            this.groupLine1.Name = "groupLine1";
            this.groupLine1.Size = new System.Drawing.Size(352, 20);
            this.groupLine1.TabIndex = 4;
            this.groupLine1.TabStop = false;
            // 
            // chkAutoRefresh
            // 
            this.chkAutoRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkAutoRefresh.Location = new System.Drawing.Point(16, 152);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Properties.Caption = "-";
            this.chkAutoRefresh.Size = new System.Drawing.Size(336, 19);
            this.chkAutoRefresh.TabIndex = 5;
            // 
            // chkAutoOpenProjects
            // 
            this.chkAutoOpenProjects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkAutoOpenProjects.Location = new System.Drawing.Point(16, 128);
            this.chkAutoOpenProjects.Name = "chkAutoOpenProjects";
            this.chkAutoOpenProjects.Properties.Caption = "-";
            this.chkAutoOpenProjects.Size = new System.Drawing.Size(336, 19);
            this.chkAutoOpenProjects.TabIndex = 4;
            // 
            // chkDetectProxy
            // 
            this.chkDetectProxy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkDetectProxy.Location = new System.Drawing.Point(16, 224);
            this.chkDetectProxy.Name = "chkDetectProxy";
            this.chkDetectProxy.Properties.Caption = "-";
            this.chkDetectProxy.Size = new System.Drawing.Size(336, 19);
            this.chkDetectProxy.TabIndex = 10;
            // 
            // groupLine3
            // 
            this.groupLine3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupLine3.Location = new System.Drawing.Point(8, 176);
            this.groupLine3.Name = "groupLine3";
            this.groupLine3.Size = new System.Drawing.Size(352, 20);
            this.groupLine3.TabIndex = 4;
            this.groupLine3.TabStop = false;
            // 
            // chkForceLanguage
            // 
            this.chkForceLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkForceLanguage.Location = new System.Drawing.Point(16, 200);
            this.chkForceLanguage.Name = "chkForceLanguage";
            this.chkForceLanguage.Properties.Caption = "-";
            this.chkForceLanguage.Size = new System.Drawing.Size(336, 19);
            this.chkForceLanguage.TabIndex = 9;
            // 
            // OptionsEnvironmentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkForceLanguage);
            this.Controls.Add(this.chkAutoOpenProjects);
            this.Controls.Add(this.chkDetectProxy);
            this.Controls.Add(this.chkAutoRefresh);
            this.Controls.Add(this.groupLine3);
            this.Controls.Add(this.groupLine1);
            this.Controls.Add(this.txtTimeZone);
            this.Controls.Add(this.lblTheme);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.txtTheme);
            this.Controls.Add(this.txtLanguage);
            this.Name = "OptionsEnvironmentPage";
            this.Size = new System.Drawing.Size(368, 382);
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeZone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoOpenProjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetectProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceLanguage.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
