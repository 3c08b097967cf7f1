/*
 * Shows the personal profile stored in Context.Options in bound editors and lets the user choose
 * whether weight and heart-rate values come from health records. OnSetupEditors saves the current
 * weight and heart rates, binds each editor to an Options property, then sets the read-only state
 * through UpdateHealthItems. When the check box changes, the handler either loads values through
 * ReadHealthData or puts back the saved values, then pushes the editors into Options and runs
 * UpdateHealthItems again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using TomShane.Velratec.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec
{
	///<summary>
	/// OptionsPersonalPage plug-in OptionsPage for displaying/modifying the Profile information
	/// stored in Options object.
	///</summary>
	internal class OptionsPersonalPage : BasePage
	{
		/// <summary>
		/// Values saved once in OnSetupEditors and put back when the health-data box is cleared, so
		/// clearing it returns to the values from page setup, not to later edits.
		/// </summary>
		private double oldWeight, oldHrr, oldHrm;

		#region Construction

		/// <summary>
		/// The session is handed to the base page; UpdateHealthItems casts the base's Session to an
		/// XPO Session to query health records.
		/// </summary>
		public OptionsPersonalPage(UnitOfWork session)
			: base(session)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupLine1 = new TomShane.Velratec.GroupLine();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new TomShane.Velratec.TextEditEx();
			this.lblBirthdate = new DevExpress.XtraEditors.LabelControl();
			this.txtBirthdate = new DevExpress.XtraEditors.DateEdit();
			this.lblGender = new DevExpress.XtraEditors.LabelControl();
			this.txtGender = new DevExpress.XtraEditors.LookUpEdit();
			this.lblWeight = new DevExpress.XtraEditors.LabelControl();
			this.lblRestingHr = new DevExpress.XtraEditors.LabelControl();
			this.txtWeight = new UnitsEdit();
			this.txtRestingHr = new UnitsEdit();
			this.txtMaxHr = new UnitsEdit();
			this.txtPower = new UnitsEdit();
			this.lblMaxHr = new DevExpress.XtraEditors.LabelControl();
			this.lblPower = new DevExpress.XtraEditors.LabelControl();
			this.lblWeightNote = new DevExpress.XtraEditors.LabelControl();
			this.lblRestingHrNote = new DevExpress.XtraEditors.LabelControl();
			this.lblMaximumHrNote = new DevExpress.XtraEditors.LabelControl();
			this.lblHeight = new DevExpress.XtraEditors.LabelControl();
			this.txtHeight = new UnitsEdit();
			this.groupLine2 = new TomShane.Velratec.GroupLine();
			this.chkUseHealthData = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBirthdate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBirthdate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtGender.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestingHr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxHr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPower.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseHealthData.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupLine1
			// 
			this.groupLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupLine1.Location = new System.Drawing.Point(8, 104);
			this.groupLine1.Name = "groupLine1";
			this.groupLine1.Size = new System.Drawing.Size(352, 20);
			this.groupLine1.TabIndex = 9;
			this.groupLine1.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(96, 13);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "-";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(120, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(232, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblBirthdate
			// 
			this.lblBirthdate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblBirthdate.Location = new System.Drawing.Point(16, 52);
			this.lblBirthdate.Name = "lblBirthdate";
			this.lblBirthdate.Size = new System.Drawing.Size(96, 13);
			this.lblBirthdate.TabIndex = 8;
			this.lblBirthdate.Text = "-";
			// 
			// txtBirthdate
			// 
			this.txtBirthdate.EditValue = null;
			this.txtBirthdate.Location = new System.Drawing.Point(120, 48);
			this.txtBirthdate.Name = "txtBirthdate";
			this.txtBirthdate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtBirthdate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtBirthdate.Size = new System.Drawing.Size(128, 20);
			this.txtBirthdate.TabIndex = 1;
			// 
			// lblGender
			// 
			this.lblGender.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblGender.Location = new System.Drawing.Point(16, 84);
			this.lblGender.Name = "lblGender";
			this.lblGender.Size = new System.Drawing.Size(96, 13);
			this.lblGender.TabIndex = 8;
			this.lblGender.Text = "-";
			// 
			// txtGender
			// 
			this.txtGender.Location = new System.Drawing.Point(120, 80);
			this.txtGender.Name = "txtGender";
			this.txtGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtGender.Properties.NullText = "";
			this.txtGender.Size = new System.Drawing.Size(128, 20);
			this.txtGender.TabIndex = 2;
			// 
			// lblWeight
			// 
			this.lblWeight.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblWeight.Location = new System.Drawing.Point(16, 164);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(96, 13);
			this.lblWeight.TabIndex = 8;
			this.lblWeight.Text = "-";
			// 
			// lblRestingHr
			// 
			this.lblRestingHr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblRestingHr.Location = new System.Drawing.Point(16, 196);
			this.lblRestingHr.Name = "lblRestingHr";
			this.lblRestingHr.Size = new System.Drawing.Size(96, 13);
			this.lblRestingHr.TabIndex = 8;
			this.lblRestingHr.Text = "-";
			// 
			// txtWeight
			// 
			this.txtWeight.Properties.FormatterType = TomShane.Velratec.FormatterType.Weight;
			this.txtWeight.Location = new System.Drawing.Point(120, 160);
			this.txtWeight.Name = "txtWeight";
			this.txtWeight.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtWeight.Size = new System.Drawing.Size(128, 20);
			this.txtWeight.TabIndex = 4;
			this.txtWeight.Properties.UseBaseUnits = false;
			// 
			// txtRestingHr
			// 
			this.txtRestingHr.Properties.FormatterType = TomShane.Velratec.FormatterType.HeartRate;
			this.txtRestingHr.Location = new System.Drawing.Point(120, 192);
			this.txtRestingHr.Name = "txtRestingHr";
			this.txtRestingHr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtRestingHr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtRestingHr.Size = new System.Drawing.Size(128, 20);
			this.txtRestingHr.TabIndex = 5;
			this.txtRestingHr.Properties.UseBaseUnits = true;
			// 
			// txtMaxHr
			// 
			this.txtMaxHr.Properties.FormatterType = TomShane.Velratec.FormatterType.HeartRate;
			this.txtMaxHr.Location = new System.Drawing.Point(120, 224);
			this.txtMaxHr.Name = "txtMaxHr";
			this.txtMaxHr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtMaxHr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtMaxHr.Size = new System.Drawing.Size(128, 20);
			this.txtMaxHr.TabIndex = 6;
			this.txtMaxHr.Properties.UseBaseUnits = true;
			// 
			// txtPower
			// 
			this.txtPower.Properties.FormatterType = TomShane.Velratec.FormatterType.Power;
			this.txtPower.Location = new System.Drawing.Point(120, 256);
			this.txtPower.Name = "txtPower";
			this.txtPower.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtPower.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtPower.Size = new System.Drawing.Size(128, 20);
			this.txtPower.TabIndex = 7;
			this.txtPower.Properties.UseBaseUnits = true;
			// 
			// lblMaxHr
			// 
			this.lblMaxHr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblMaxHr.Location = new System.Drawing.Point(16, 228);
			this.lblMaxHr.Name = "lblMaxHr";
			this.lblMaxHr.Size = new System.Drawing.Size(96, 13);
			this.lblMaxHr.TabIndex = 8;
			this.lblMaxHr.Text = "-";
			// 
			// lblPower
			// 
			this.lblPower.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblPower.Location = new System.Drawing.Point(16, 260);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(96, 13);
			this.lblPower.TabIndex = 8;
			this.lblPower.Text = "-";
			// 
			// lblWeightNote
			// 
			this.lblWeightNote.Appearance.ForeColor = System.Drawing.Color.Silver;
			this.lblWeightNote.Location = new System.Drawing.Point(256, 164);
			this.lblWeightNote.Name = "lblWeightNote";
			this.lblWeightNote.Size = new System.Drawing.Size(4, 13);
			this.lblWeightNote.TabIndex = 10;
			this.lblWeightNote.Text = "-";
			// 
			// lblRestingHrNote
			// 
			this.lblRestingHrNote.Appearance.ForeColor = System.Drawing.Color.Silver;
			this.lblRestingHrNote.Location = new System.Drawing.Point(256, 196);
			this.lblRestingHrNote.Name = "lblRestingHrNote";
			this.lblRestingHrNote.Size = new System.Drawing.Size(4, 13);
			this.lblRestingHrNote.TabIndex = 10;
			this.lblRestingHrNote.Text = "-";
			// 
			// lblMaximumHrNote
			// 
			this.lblMaximumHrNote.Appearance.ForeColor = System.Drawing.Color.Silver;
			this.lblMaximumHrNote.Location = new System.Drawing.Point(256, 228);
			this.lblMaximumHrNote.Name = "lblMaximumHrNote";
			this.lblMaximumHrNote.Size = new System.Drawing.Size(4, 13);
			this.lblMaximumHrNote.TabIndex = 10;
			this.lblMaximumHrNote.Text = "-";
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblHeight.Location = new System.Drawing.Point(16, 132);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(96, 13);
			this.lblHeight.TabIndex = 8;
			this.lblHeight.Text = "-";
			// 
			// txtHeight
			// 
			this.txtHeight.Properties.FormatterType = TomShane.Velratec.FormatterType.Height;
			this.txtHeight.Location = new System.Drawing.Point(120, 128);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtHeight.Size = new System.Drawing.Size(128, 20);
			this.txtHeight.TabIndex = 3;
			this.txtHeight.Properties.UseBaseUnits = false;
			// 
			// groupLine2
			// 
			this.groupLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupLine2.Location = new System.Drawing.Point(8, 280);
			this.groupLine2.Name = "groupLine2";
			this.groupLine2.Size = new System.Drawing.Size(352, 20);
			this.groupLine2.TabIndex = 9;
			this.groupLine2.TabStop = false;
			// 
			// chkUseHealthData
			// 
			this.chkUseHealthData.Location = new System.Drawing.Point(16, 304);
			this.chkUseHealthData.Name = "chkUseHealthData";
			this.chkUseHealthData.Properties.AutoWidth = true;
			this.chkUseHealthData.Properties.Caption = "-";
			this.chkUseHealthData.Size = new System.Drawing.Size(27, 19);
			this.chkUseHealthData.TabIndex = 8;
			this.chkUseHealthData.CheckedChanged += new System.EventHandler(this.chkUseHealthData_CheckedChanged);
			// 
			// OptionsPersonalPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkUseHealthData);
			this.Controls.Add(this.lblMaximumHrNote);
			this.Controls.Add(this.lblRestingHrNote);
			this.Controls.Add(this.lblWeightNote);
			this.Controls.Add(this.txtPower);
			this.Controls.Add(this.txtMaxHr);
			this.Controls.Add(this.txtRestingHr);
			this.Controls.Add(this.txtHeight);
			this.Controls.Add(this.txtWeight);
			this.Controls.Add(this.txtGender);
			this.Controls.Add(this.txtBirthdate);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.groupLine2);
			this.Controls.Add(this.groupLine1);
			this.Controls.Add(this.lblPower);
			this.Controls.Add(this.lblMaxHr);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.lblRestingHr);
			this.Controls.Add(this.lblWeight);
			this.Controls.Add(this.lblGender);
			this.Controls.Add(this.lblBirthdate);
			this.Controls.Add(this.lblName);
			this.Name = "OptionsPersonalPage";
			this.Size = new System.Drawing.Size(368, 374);
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBirthdate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBirthdate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtGender.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestingHr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxHr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPower.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseHealthData.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Localization

		///<summary>
		/// Localize controls visual strings. 
		///</summary>
		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();

			lblName.Text = Strings["PersonalPage.Label.Name", ":"];
			lblBirthdate.Text = Strings["PersonalPage.Label.Birthdate", ":"];
			lblGender.Text = Strings["PersonalPage.Label.Gender", ":"];
			lblHeight.Text = Strings["PersonalPage.Label.Height", ":"];
			lblWeight.Text = Strings["PersonalPage.Label.Weight", ":"];
			lblRestingHr.Text = Strings["PersonalPage.Label.RestingHeartRate", ":"];
			lblMaxHr.Text = Strings["PersonalPage.Label.MaximumHeartRate", ":"];
			lblPower.Text = Strings["PersonalPage.Label.ThresholdPower", ":"];

			// The three notes share one string; UpdateHealthItems shows a note only while its
			// editor is locked to health data.
			lblWeightNote.Text = Strings["PersonalPage.HealthRecord"];
			lblRestingHrNote.Text = Strings["PersonalPage.HealthRecord"];
			lblMaximumHrNote.Text = Strings["PersonalPage.HealthRecord"];

			chkUseHealthData.Text = Strings["PersonalPage.Check.UseHealthData"];

		}

		#endregion

		protected override void OnSetupEditors()
		{
			// Saved before any binding is added, so these hold the stored option values rather
			// than anything typed in the editors.
			oldWeight = Context.Options.Weight;
			oldHrr = Context.Options.RestingHeartRate;
			oldHrm = Context.Options.MaximumHeartRate;

			txtName.DataBindings.Add("EditValue", Context.Options, "Name");
			txtBirthdate.DataBindings.Add("EditValue", Context.Options, "Birthdate");
			Helpers.SetupLookupEdit(ref txtGender, typeof(Gender));
			txtGender.DataBindings.Add("EditValue", Context.Options, "Gender");
			txtHeight.DataBindings.Add("EditValue", Context.Options, "Height");
			txtWeight.DataBindings.Add("EditValue", Context.Options, "Weight");
			txtRestingHr.DataBindings.Add("EditValue", Context.Options, "RestingHeartRate");
			txtMaxHr.DataBindings.Add("EditValue", Context.Options, "MaximumHeartRate");
			txtPower.DataBindings.Add("EditValue", Context.Options, "ThresholdPower");
			chkUseHealthData.DataBindings.Add("Checked", Context.Options, "UseHealthData");

			// Initialize UI
			UpdateHealthItems();

		}

		private void UpdateHealthItems()
		{
			var useData = chkUseHealthData.Checked;

			// InTransaction also looks at objects not yet committed in this unit of work. A field
			// is locked only when such a record exists and the box is checked; for example, with
			// the box checked but no record having Weight > 0, weight stays editable.
			var hasHealthWeight = ((Session)Session).FindObject<TomShane.Velratec.Model.HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction,
				CriteriaOperator.Parse("Weight is not null and Weight > 0")) != null;
			txtWeight.Properties.ReadOnly = hasHealthWeight && useData;
			lblWeightNote.Visible = hasHealthWeight && useData;

			var hasHealthResting = ((Session)Session).FindObject<TomShane.Velratec.Model.HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction,
				CriteriaOperator.Parse("RestingHeartRate is not null and RestingHeartRate > 0")) != null;
			txtRestingHr.Properties.ReadOnly = hasHealthResting && useData;
			lblRestingHrNote.Visible = hasHealthResting && useData;

			var hasHealthMaximum = ((Session)Session).FindObject<TomShane.Velratec.Model.HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction,
				CriteriaOperator.Parse("MaximumHeartRate is not null and MaximumHeartRate > 0")) != null;
			txtMaxHr.Properties.ReadOnly = hasHealthMaximum && useData;
			lblMaximumHrNote.Visible = hasHealthMaximum && useData;

		}

		/// <summary>
		/// Besides the base refresh, only weight and height are redrawn; these are the two unit
		/// editors set with UseBaseUnits false.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();

			txtWeight.Refresh();
			txtHeight.Refresh();
		}

		#region Event Handlers

		private void chkUseHealthData_CheckedChanged(object sender, EventArgs e)
		{
            if (chkUseHealthData.Checked)
            {
                // Zero marks "no recorded value", so only values that ReadHealthData sets to
                // nonzero are taken.
                double weight = 0, recorded_hrr = 0, recorded_hrm = 0;

                Context.Options.ReadHealthData(ref weight, ref recorded_hrr, ref recorded_hrm);

                // A zero keeps the editor's current value; for example, if only resting rate comes
                // back nonzero, weight and maximum rate stay as they were.
                if (weight != 0) txtWeight.EditValue = weight;
                if (recorded_hrr != 0) txtRestingHr.EditValue = recorded_hrr;
                if (recorded_hrm != 0) txtMaxHr.EditValue = recorded_hrm;

                // Commits the editor values to Context.Options through the bindings, since setting
                // EditValue in code alone does not write them back.
                BindingContext[Context.Options].EndCurrentEdit();
            }
            else
            {
                // Puts back the values from setup, even if health data had replaced them while the
                // box was checked.
                txtWeight.EditValue = oldWeight;
                txtRestingHr.EditValue = oldHrr;
                txtMaxHr.EditValue = oldHrm;

                BindingContext[Context.Options].EndCurrentEdit();
            }
            // Runs after the values are committed so the read-only flags and notes match the new
            // check state.
            UpdateHealthItems();
		}

		#endregion

		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		private GroupLine groupLine1;
		private DevExpress.XtraEditors.LabelControl lblName;
		private TextEditEx txtName;
		private DevExpress.XtraEditors.LabelControl lblBirthdate;
		private DevExpress.XtraEditors.DateEdit txtBirthdate;
		private DevExpress.XtraEditors.LabelControl lblGender;
		private DevExpress.XtraEditors.LookUpEdit txtGender;
		private DevExpress.XtraEditors.LabelControl lblWeight;
		private DevExpress.XtraEditors.LabelControl lblRestingHr;
		private TomShane.Velratec.UnitsEdit txtWeight;
		private TomShane.Velratec.UnitsEdit txtRestingHr;
		private TomShane.Velratec.UnitsEdit txtMaxHr;
		private TomShane.Velratec.UnitsEdit txtPower;
		private DevExpress.XtraEditors.LabelControl lblMaxHr;
		private DevExpress.XtraEditors.LabelControl lblPower;
		private DevExpress.XtraEditors.LabelControl lblWeightNote;
		private DevExpress.XtraEditors.LabelControl lblRestingHrNote;
		private DevExpress.XtraEditors.LabelControl lblMaximumHrNote;
		private DevExpress.XtraEditors.LabelControl lblHeight;
		private UnitsEdit txtHeight;
		private GroupLine groupLine2;
		private DevExpress.XtraEditors.CheckEdit chkUseHealthData;

		#endregion
	}

}
