/*
 * Shows three import options as check boxes bound to properties of Context.Options, so changing a
 * check state writes the matching option back through data binding. Captions start as "-" in
 * InitializeComponent and are replaced in OnLocalizeStrings. The bindings are added in
 * OnSetupEditors.
 */
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	internal class OptionsImportPage : BasePage
	{
		private System.ComponentModel.IContainer components;
		private CheckEdit chkUseFileName;
		private CheckEdit chkPreferGpsElevation;
		private CheckEdit chkIgnoreInvalidPosition;

		public OptionsImportPage()
		{
			InitializeComponent();
		}

		protected override void OnLocalizeStrings()
		{
			// Strings must be assigned before the lookups below, which read their captions from
			// the OptionsImportPage section.
			Strings = new Localization("OptionsImportPage");
			base.OnLocalizeStrings();
			chkUseFileName.Text = Strings["Check.UseFileName"];
			chkPreferGpsElevation.Text = Strings["Check.PreferGpsElevation"];
			chkIgnoreInvalidPosition.Text = Strings["Check.IgnoreInvalidPosition"];
		}

		protected override void OnSetupEditors()
		{
			// These bindings use the default update mode, so a new check state reaches the option
			// when the editor validates, not on each click.
			chkUseFileName.DataBindings.Add("EditValue", Context.Options, "ImportUseFileName");
			chkPreferGpsElevation.DataBindings.Add("EditValue", Context.Options, "PreferGpsElevation");
			chkIgnoreInvalidPosition.DataBindings.Add("EditValue", Context.Options, "IgnoreInvalidPosition");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.chkUseFileName = new DevExpress.XtraEditors.CheckEdit();
			this.chkPreferGpsElevation = new DevExpress.XtraEditors.CheckEdit();
			this.chkIgnoreInvalidPosition = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseFileName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPreferGpsElevation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIgnoreInvalidPosition.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// chkUseFileName
			// 
			this.chkUseFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkUseFileName.Location = new System.Drawing.Point(16, 16);
			this.chkUseFileName.Name = "chkUseFileName";
			this.chkUseFileName.Properties.Caption = "-";
			this.chkUseFileName.Size = new System.Drawing.Size(336, 19);
			this.chkUseFileName.TabIndex = 0;
			// 
			// chkPreferGpsElevation
			// 
			this.chkPreferGpsElevation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkPreferGpsElevation.Location = new System.Drawing.Point(16, 40);
			this.chkPreferGpsElevation.Name = "chkPreferGpsElevation";
			this.chkPreferGpsElevation.Properties.Caption = "-";
			this.chkPreferGpsElevation.Size = new System.Drawing.Size(336, 19);
			this.chkPreferGpsElevation.TabIndex = 1;
			// 
			// chkIgnoreInvalidPosition
			// 
			this.chkIgnoreInvalidPosition.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkIgnoreInvalidPosition.Location = new System.Drawing.Point(16, 64);
			this.chkIgnoreInvalidPosition.Name = "chkIgnoreInvalidPosition";
			this.chkIgnoreInvalidPosition.Properties.Caption = "-";
			this.chkIgnoreInvalidPosition.Size = new System.Drawing.Size(336, 19);
			this.chkIgnoreInvalidPosition.TabIndex = 2;
			// 
			// OptionsImportPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkIgnoreInvalidPosition);
			this.Controls.Add(this.chkPreferGpsElevation);
			this.Controls.Add(this.chkUseFileName);
			this.Name = "OptionsImportPage";
			this.Size = new System.Drawing.Size(368, 336);
			((System.ComponentModel.ISupportInitialize)(this.chkUseFileName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPreferGpsElevation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIgnoreInvalidPosition.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
