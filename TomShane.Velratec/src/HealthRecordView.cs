/*
 * A dialog for editing one health record. The record lives in a nested unit of work taken from
 * Context.Session, so edits stay out of the parent session until they are committed.
 * OnSetupEditors binds each editor to a record property and sets its formatters. The OK and Apply
 * buttons commit the nested session, and closing with any other result rolls it back. When the
 * date or weight changes, the basal metabolic rate is recalculated from the app options, unless
 * the user has entered that rate by hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TomShane.Velratec.Model;

namespace TomShane.Velratec {
	internal class HealthRecordView : DialogView {
		/// <summary>
		/// This nested unit of work is owned by this view. Every edit to the record goes through
		/// it, and Dispose releases it.
		/// </summary>
		DevExpress.Xpo.NestedUnitOfWork session;
		/// <summary>
		/// This is the copy of the record inside the nested session, not the object passed to the
		/// constructor.
		/// </summary>
		HealthRecord record;
		/// <summary>
		/// True means the stored basal metabolic rate counts as entered by hand, so RecalBmrChanged
		/// leaves it alone unless it is 0. It starts true for an existing record and false for a
		/// new one.
		/// </summary>
		bool manualBmr;

		/// <summary>
		/// These designer-created controls are laid out in InitializeComponent. Their captions are
		/// filled in OnLocalizeStrings and their bindings are added in OnSetupEditors.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl pnlClient;
		private GroupLabel pnlGeneral;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.Utils.ImageCollection imcStates;
		private DevExpress.Utils.ImageCollection imcSmall;
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private UnitsEdit txtWeight;
		private TextEditEx txtDiastolicBp;
		private TextEditEx txtSystolicBp;
		private UnitsEdit txtMaximumHr;
		private UnitsEdit txtAmr;
		private UnitsEdit txtBmr;
		private UnitsEdit txtRestingHr;
		private UnitsEdit txtViscFatMass;
		private UnitsEdit txtBoneMass;
		private UnitsEdit txtMuscleMass;
		private TextEditEx txtSkinFold;
		private TextEditEx txtBodyWater;
		private TextEditEx txtBodyFatRatio;
		private TextEditEx txtViscFatRatio;
		private UnitsEdit txtBodyFatMass;
		private TextEditEx txtMetabolicAge;
		private TextEditEx txtPhysiqueRating;
		private TextEditEx txtViscFatRating;
		private DevExpress.XtraEditors.LabelControl lblBmi;
		private DevExpress.XtraEditors.LabelControl lblWeight;
		private DevExpress.XtraEditors.MemoEdit txtNotes;
		private TextEditEx txtBmi;
		private DevExpress.XtraEditors.LabelControl lblMaximumHr;
		private DevExpress.XtraEditors.LabelControl lblRestingHr;
		private DevExpress.XtraEditors.LabelControl lblDiastolicBp;
		private DevExpress.XtraEditors.LabelControl lblSystolicBp;
		private DevExpress.XtraEditors.LabelControl lblBmr;
		private DevExpress.XtraEditors.LabelControl lblAmr;
		private GroupLabel pnlBody;
		private DevExpress.XtraEditors.TimeEdit txtTime;
		private DevExpress.XtraEditors.DateEdit txtDate;
		private DevExpress.XtraEditors.LabelControl lblVisceralFat;
		private DevExpress.XtraEditors.LabelControl lblTime;
		private DevExpress.XtraEditors.LabelControl lblDate;
		private GroupLabel pnlFitness;
		private GroupLabel pnlRating;
		private DevExpress.XtraEditors.LabelControl lblBoneMass;
		private DevExpress.XtraEditors.LabelControl lblMuscleMass;
		private DevExpress.XtraEditors.LabelControl lblSkinFold;
		private DevExpress.XtraEditors.LabelControl lblBodyWater;
		private DevExpress.XtraEditors.LabelControl lblBodyFatRatio;
		private DevExpress.XtraEditors.LabelControl lblSleep;
		private DevExpress.XtraEditors.LabelControl lblVisceralFatMass;
		private DevExpress.XtraEditors.LabelControl lblVisceralFatRatio;
		private DevExpress.XtraEditors.LabelControl lblBodyFatMass;
		private TextEditEx txtSleep;
		private DevExpress.XtraEditors.LabelControl lblPhysique;
		private DevExpress.XtraEditors.LabelControl lblMetabolicAge;
		private GroupLabel pnlNotes;
		private DevExpress.XtraEditors.LabelControl lblActualAge;
		private TextEditEx txtActualAge;

		/// <summary>
		/// Callers get the nested-session copy. Its changes show in the parent session only after
		/// ApplyChanges has committed them.
		/// </summary>
		public HealthRecord Record {
            get { return record; }
        }

		/// <summary>
		/// InitializeComponent runs first, so the controls exist before any binding. A null
		/// argument creates a new record in the nested session. A non-null one is fetched into it
		/// with GetNestedObject, and its BMR is then treated as manual.
		/// </summary>
		public HealthRecordView(HealthRecord record) {
		    InitializeComponent();

			this.session = Context.Session.BeginNestedUnitOfWork();
			if (record != null) {
				this.record = session.GetNestedObject(record);
				this.manualBmr = true;
			}
			else {
				this.record = new HealthRecord(session);
				this.manualBmr = false;
			}
		}

		/// <summary>
		/// The session is set to null after disposal, so a second Dispose call skips it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this.session != null) 
			{
				this.session.Dispose();
				this.session = null;
			}
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Window texts and panel captions are read by key alone. Every field label is read with an
		/// extra ":" argument.
		/// </summary>
		protected override void OnLocalizeStrings() {
			base.OnLocalizeStrings();

			this.Text = Strings["View.Title"];
			this.Caption = Strings["View.Caption"];
			this.Description = Strings["View.Description"];

			this.pnlBody.Caption = Strings["Panel.Body"];
			this.pnlFitness.Caption = Strings["Panel.Fitness"];
			this.pnlGeneral.Caption = Strings["Panel.General"];
			this.pnlNotes.Caption = Strings["Panel.Notes"];
			this.pnlRating.Caption = Strings["Panel.Rating"];

			this.lblActualAge.Text = Strings["Label.ActualAge", ":"];
			this.lblAmr.Text = Strings["Label.ActiveMetabolicRate", ":"];
			this.lblBmi.Text = Strings["Label.BodyMassIndex", ":"];
			this.lblBmr.Text = Strings["Label.BasalMetabolicRate", ":"];
			this.lblBodyFatMass.Text = Strings["Label.BodyFatMass", ":"];
			this.lblBodyFatRatio.Text = Strings["Label.BodFatRatio", ":"];
			this.lblBodyWater.Text = Strings["Label.BodyWater", ":"];
			this.lblBoneMass.Text = Strings["Label.BoneMass", ":"];
			this.lblDate.Text = Strings["Label.Date", ":"];
			this.lblDiastolicBp.Text = Strings["Label.DiastolicBP", ":"];
			this.lblMaximumHr.Text = Strings["Label.MaximumHR", ":"];
			this.lblMetabolicAge.Text = Strings["Label.MetabolicAge", ":"];
			this.lblMuscleMass.Text = Strings["Label.MuscleMass", ":"];
			this.lblPhysique.Text = Strings["Label.Physique", ":"];
			this.lblRestingHr.Text = Strings["Label.RestingHR", ":"];
			this.lblSkinFold.Text = Strings["Label.SkinFold", ":"];
			this.lblSleep.Text = Strings["Label.Sleep", ":"];
			this.lblSystolicBp.Text = Strings["Label.SystolicBP", ":"];
			this.lblTime.Text = Strings["Label.Time", ":"];
			this.lblVisceralFat.Text = Strings["Label.VisceralFat", ":"];
			this.lblVisceralFatMass.Text = Strings["Label.VisceralFatMass", ":"];
			this.lblVisceralFatRatio.Text = Strings["Label.VisceralFatRatio", ":"];
			this.lblWeight.Text = Strings["Label.Weight", ":"];
		}

		/// <summary>
		/// txtDate and txtTime are both bound to the same Date property, so editing either one
		/// changes a single DateTime. The display formats carry a suffix such as " mmHg", " hr",
		/// "%", " mm" or " yr". The edit formats pass an empty suffix, so the user edits only the
		/// number. txtBmi uses the same formatter for both display and edit.
		/// </summary>
		protected override void OnSetupEditors() {
			this.txtDate.DataBindings.Add("EditValue", record, "Date");
			this.txtTime.DataBindings.Add("EditValue", record, "Date");
			this.txtWeight.DataBindings.Add("EditValue", record, "Weight");
			this.txtBmi.DataBindings.Add("EditValue", record, "BodyMassIndex");
			this.txtRestingHr.DataBindings.Add("EditValue", record, "RestingHeartRate");
			this.txtMaximumHr.DataBindings.Add("EditValue", record, "MaximumHeartRate");
			this.txtSystolicBp.DataBindings.Add("EditValue", record, "SystolicPressure");
			this.txtDiastolicBp.DataBindings.Add("EditValue", record, "DiastolicPressure");
			this.txtBmr.DataBindings.Add("EditValue", record, "BasalMetabolicRate");
			this.txtAmr.DataBindings.Add("EditValue", record, "ActiveMetabolicRate");
			this.txtSleep.DataBindings.Add("EditValue", record, "Sleep");
			this.txtMuscleMass.DataBindings.Add("EditValue", record, "MuscleMass");
			this.txtBoneMass.DataBindings.Add("EditValue", record, "BoneMass");
			this.txtBodyWater.DataBindings.Add("EditValue", record, "BodyWater");
			this.txtSkinFold.DataBindings.Add("EditValue", record, "SkinFold");
			this.txtBodyFatRatio.DataBindings.Add("EditValue", record, "BodyFatRatio");
			this.txtBodyFatMass.DataBindings.Add("EditValue", record, "BodyFatMass");
			this.txtViscFatRatio.DataBindings.Add("EditValue", record, "VisceralFatRatio");
			this.txtViscFatMass.DataBindings.Add("EditValue", record, "VisceralFatMass");
			this.txtViscFatRating.DataBindings.Add("EditValue", record, "VisceralRating");
			this.txtPhysiqueRating.DataBindings.Add("EditValue", record, "PhysiqueRating");
			this.txtMetabolicAge.DataBindings.Add("EditValue", record, "MetabolicAge");
			this.txtActualAge.DataBindings.Add("EditValue", record, "ActualAge");
			this.txtNotes.DataBindings.Add("EditValue", record, "Notes");

			this.txtBmi.Properties.EditFormat.Format = this.txtBmi.Properties.DisplayFormat.Format = new SimpleFormater(1, "");
			this.txtDiastolicBp.Properties.DisplayFormat.Format = this.txtSystolicBp.Properties.DisplayFormat.Format = new SimpleFormater(0, " mmHg");
			this.txtDiastolicBp.Properties.EditFormat.Format = this.txtSystolicBp.Properties.EditFormat.Format = new SimpleFormater(0, "");
			this.txtSleep.Properties.DisplayFormat.Format = new SimpleFormater(1, " hr");
			this.txtSleep.Properties.EditFormat.Format = new SimpleFormater(1, "");
			this.txtBodyWater.Properties.DisplayFormat.Format = this.txtBodyFatRatio.Properties.DisplayFormat.Format = this.txtViscFatRatio.Properties.DisplayFormat.Format = new SimpleFormater(1, "%");
			this.txtBodyWater.Properties.EditFormat.Format = this.txtBodyFatRatio.Properties.EditFormat.Format = this.txtViscFatRatio.Properties.EditFormat.Format = new SimpleFormater(1, "");
			this.txtSkinFold.Properties.DisplayFormat.Format = new SimpleFormater(0, " mm");
			this.txtSkinFold.Properties.EditFormat.Format = new SimpleFormater(0, "");
			this.txtPhysiqueRating.Properties.DisplayFormat.Format = this.txtViscFatRating.Properties.DisplayFormat.Format = this.txtPhysiqueRating.Properties.EditFormat.Format = this.txtViscFatRating.Properties.EditFormat.Format= new SimpleFormater(0, "");
			this.txtMetabolicAge.Properties.DisplayFormat.Format= new SimpleFormater(0, " yr");
			this.txtMetabolicAge.Properties.EditFormat.Format = new SimpleFormater(0, "");
			this.txtActualAge.Properties.DisplayFormat.Format = new SimpleFormater(0, " yr");
			this.txtActualAge.Properties.EditFormat.Format = new SimpleFormater(0, "");
		}
		/// <summary>
		/// The close is handled after base.OnClosed. Only DialogResult.OK commits. Cancel or any
		/// other result rolls back the nested transaction.
		/// </summary>
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);

			if (this.DialogResult == DialogResult.OK) {
				ApplyChanges();
			}
			else {
				this.session.RollbackTransaction();
			}
		}

		/// <summary>
		/// Apply commits without closing the dialog, and the user can keep editing after it.
		/// </summary>
		protected override void OnApplyButtonClick() {
			ApplyChanges();
		}

		/// <summary>
		/// Committing a nested unit of work pushes its changes into the parent session,
		/// Context.Session. Whether they reach storage depends on that parent session.
		/// </summary>
		private void ApplyChanges() {
			this.session.CommitChanges();
		}

		/// <summary>
		/// This handler is wired only to the EditValueChanged events of txtDate and txtWeight.
		/// BeginInvoke queues the recalculation on the UI thread, so it runs after the current
		/// event handling has finished rather than inside it.
		/// </summary>
		private void BmrDependency_EditValueChanged(object sender, EventArgs e) {
			base.BeginInvoke((MethodInvoker) delegate {
				RecalBmrChanged();
			});
		}

		/// <summary>
		/// The rate is recalculated only when the stored BMR is 0 or the BMR is not manual, and
		/// only when Weight is greater than 0. For example, an existing record with a BMR of 1500
		/// is left unchanged. A new record with weight 0 gets no value until a weight is entered.
		/// Weight is converted from internal units to kg and height from internal units to cm. Age
		/// is worked out from the birthdate in the options at the record's Date. manualBmr is set
		/// to false so that later date or weight edits keep recalculating.
		/// </summary>
		public void RecalBmrChanged() {
			if (this.record.BasalMetabolicRate == 0 || !manualBmr) {
				if (this.record.Weight > 0) {
					manualBmr = false;
					this.record.BasalMetabolicRate = Helpers.CalcBasalMetabolicRate(
						Context.Options.Gender,
						TomShane.Velratec.Weight.Convert(this.record.Weight, Units.InternalWeight, WeightUnits.Kg),
						TomShane.Velratec.Length.Convert(Context.Options.Height, Units.InternalElevation, LengthUnits.Cm),
						Helpers.CalcAge(Context.Options.Birthdate, this.record.Date));
				}
			}
		}

		/// <summary>
		/// Once the user edits the BMR field by hand, automatic recalculation stops, except when
		/// the stored rate is 0.
		/// </summary>
		private void txtBmr_Modified(object sender, EventArgs e) {
			this.manualBmr = true;
		}

		/// <summary>
		/// Designer layout code. Only txtDate and txtWeight are wired to the BMR recalculation.
		/// txtBmr's Modified event marks the BMR as manual. txtBmi and txtActualAge are read-only,
		/// so those two values come only from the record.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HealthRecordView));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.txtTime = new DevExpress.XtraEditors.TimeEdit();
			this.txtDate = new DevExpress.XtraEditors.DateEdit();
			this.lblBmi = new DevExpress.XtraEditors.LabelControl();
			this.lblMaximumHr = new DevExpress.XtraEditors.LabelControl();
			this.lblDiastolicBp = new DevExpress.XtraEditors.LabelControl();
			this.lblSystolicBp = new DevExpress.XtraEditors.LabelControl();
			this.lblSleep = new DevExpress.XtraEditors.LabelControl();
			this.lblAmr = new DevExpress.XtraEditors.LabelControl();
			this.lblActualAge = new DevExpress.XtraEditors.LabelControl();
			this.lblMetabolicAge = new DevExpress.XtraEditors.LabelControl();
			this.lblPhysique = new DevExpress.XtraEditors.LabelControl();
			this.lblVisceralFat = new DevExpress.XtraEditors.LabelControl();
			this.lblSkinFold = new DevExpress.XtraEditors.LabelControl();
			this.lblBodyWater = new DevExpress.XtraEditors.LabelControl();
			this.lblBoneMass = new DevExpress.XtraEditors.LabelControl();
			this.lblVisceralFatMass = new DevExpress.XtraEditors.LabelControl();
			this.lblVisceralFatRatio = new DevExpress.XtraEditors.LabelControl();
			this.lblBodyFatMass = new DevExpress.XtraEditors.LabelControl();
			this.lblBodyFatRatio = new DevExpress.XtraEditors.LabelControl();
			this.lblMuscleMass = new DevExpress.XtraEditors.LabelControl();
			this.lblBmr = new DevExpress.XtraEditors.LabelControl();
			this.lblRestingHr = new DevExpress.XtraEditors.LabelControl();
			this.lblTime = new DevExpress.XtraEditors.LabelControl();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.lblWeight = new DevExpress.XtraEditors.LabelControl();
			this.txtNotes = new DevExpress.XtraEditors.MemoEdit();
			this.txtBmi = new TextEditEx();
			this.txtSleep = new TextEditEx();
			this.txtDiastolicBp = new TextEditEx();
			this.txtActualAge = new TextEditEx();
			this.txtMetabolicAge = new TextEditEx();
			this.txtPhysiqueRating = new TextEditEx();
			this.txtViscFatRating = new TextEditEx();
			this.txtViscFatRatio = new TextEditEx();
			this.txtSkinFold = new TextEditEx();
			this.txtBodyWater = new TextEditEx();
			this.txtBodyFatRatio = new TextEditEx();
			this.txtSystolicBp = new TextEditEx();
			this.txtMaximumHr = new UnitsEdit();
			this.txtAmr = new UnitsEdit();
			this.txtBmr = new UnitsEdit();
			this.txtRestingHr = new UnitsEdit();
			this.txtBoneMass = new UnitsEdit();
			this.txtBodyFatMass = new UnitsEdit();
			this.txtMuscleMass = new UnitsEdit();
			this.txtViscFatMass = new UnitsEdit();
			this.txtWeight = new UnitsEdit();
			this.pnlNotes = new GroupLabel();
			this.pnlFitness = new GroupLabel();
			this.pnlRating = new GroupLabel();
			this.pnlBody = new GroupLabel();
			this.pnlGeneral = new GroupLabel();
			this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.imcStates = new DevExpress.Utils.ImageCollection(this.components);
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNotes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBmi.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSleep.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDiastolicBp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActualAge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMetabolicAge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPhysiqueRating.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatRating.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatRatio.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSkinFold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyWater.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyFatRatio.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSystolicBp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaximumHr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAmr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBmr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestingHr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBoneMass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyFatMass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMuscleMass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatMass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcStates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.txtTime);
			this.panelControl1.Controls.Add(this.txtDate);
			this.panelControl1.Controls.Add(this.lblBmi);
			this.panelControl1.Controls.Add(this.lblMaximumHr);
			this.panelControl1.Controls.Add(this.lblDiastolicBp);
			this.panelControl1.Controls.Add(this.lblSystolicBp);
			this.panelControl1.Controls.Add(this.lblSleep);
			this.panelControl1.Controls.Add(this.lblAmr);
			this.panelControl1.Controls.Add(this.lblActualAge);
			this.panelControl1.Controls.Add(this.lblMetabolicAge);
			this.panelControl1.Controls.Add(this.lblPhysique);
			this.panelControl1.Controls.Add(this.lblVisceralFat);
			this.panelControl1.Controls.Add(this.lblSkinFold);
			this.panelControl1.Controls.Add(this.lblBodyWater);
			this.panelControl1.Controls.Add(this.lblBoneMass);
			this.panelControl1.Controls.Add(this.lblVisceralFatMass);
			this.panelControl1.Controls.Add(this.lblVisceralFatRatio);
			this.panelControl1.Controls.Add(this.lblBodyFatMass);
			this.panelControl1.Controls.Add(this.lblBodyFatRatio);
			this.panelControl1.Controls.Add(this.lblMuscleMass);
			this.panelControl1.Controls.Add(this.lblBmr);
			this.panelControl1.Controls.Add(this.lblRestingHr);
			this.panelControl1.Controls.Add(this.lblTime);
			this.panelControl1.Controls.Add(this.lblDate);
			this.panelControl1.Controls.Add(this.lblWeight);
			this.panelControl1.Controls.Add(this.txtNotes);
			this.panelControl1.Controls.Add(this.txtBmi);
			this.panelControl1.Controls.Add(this.txtSleep);
			this.panelControl1.Controls.Add(this.txtDiastolicBp);
			this.panelControl1.Controls.Add(this.txtActualAge);
			this.panelControl1.Controls.Add(this.txtMetabolicAge);
			this.panelControl1.Controls.Add(this.txtPhysiqueRating);
			this.panelControl1.Controls.Add(this.txtViscFatRating);
			this.panelControl1.Controls.Add(this.txtViscFatRatio);
			this.panelControl1.Controls.Add(this.txtSkinFold);
			this.panelControl1.Controls.Add(this.txtBodyWater);
			this.panelControl1.Controls.Add(this.txtBodyFatRatio);
			this.panelControl1.Controls.Add(this.txtSystolicBp);
			this.panelControl1.Controls.Add(this.txtMaximumHr);
			this.panelControl1.Controls.Add(this.txtAmr);
			this.panelControl1.Controls.Add(this.txtBmr);
			this.panelControl1.Controls.Add(this.txtRestingHr);
			this.panelControl1.Controls.Add(this.txtBoneMass);
			this.panelControl1.Controls.Add(this.txtBodyFatMass);
			this.panelControl1.Controls.Add(this.txtMuscleMass);
			this.panelControl1.Controls.Add(this.txtViscFatMass);
			this.panelControl1.Controls.Add(this.txtWeight);
			this.panelControl1.Controls.Add(this.pnlNotes);
			this.panelControl1.Controls.Add(this.pnlFitness);
			this.panelControl1.Controls.Add(this.pnlRating);
			this.panelControl1.Controls.Add(this.pnlBody);
			this.panelControl1.Controls.Add(this.pnlGeneral);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(8, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(705, 387);
			this.panelControl1.TabIndex = 0;
			// 
			// txtTime
			// 
			this.txtTime.EditValue = new System.DateTime(2011, 9, 4, 0, 0, 0, 0);
			this.txtTime.Location = new System.Drawing.Point(104, 56);
			this.txtTime.Name = "txtTime";
			this.txtTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtTime.Size = new System.Drawing.Size(80, 20);
			this.txtTime.TabIndex = 1;
			// 
			// txtDate
			// 
			this.txtDate.EditValue = null;
			this.txtDate.Location = new System.Drawing.Point(16, 56);
			this.txtDate.Name = "txtDate";
			this.txtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtDate.Size = new System.Drawing.Size(80, 20);
			this.txtDate.TabIndex = 0;
			this.txtDate.EditValueChanged += new System.EventHandler(this.BmrDependency_EditValueChanged);
			// 
			// lblBmi
			// 
			this.lblBmi.Location = new System.Drawing.Point(280, 40);
			this.lblBmi.Name = "lblBmi";
			this.lblBmi.Size = new System.Drawing.Size(4, 13);
			this.lblBmi.TabIndex = 5;
			this.lblBmi.Text = "-";
			// 
			// lblMaximumHr
			// 
			this.lblMaximumHr.Location = new System.Drawing.Point(104, 112);
			this.lblMaximumHr.Name = "lblMaximumHr";
			this.lblMaximumHr.Size = new System.Drawing.Size(4, 13);
			this.lblMaximumHr.TabIndex = 5;
			this.lblMaximumHr.Text = "-";
			// 
			// lblDiastolicBp
			// 
			this.lblDiastolicBp.Location = new System.Drawing.Point(280, 112);
			this.lblDiastolicBp.Name = "lblDiastolicBp";
			this.lblDiastolicBp.Size = new System.Drawing.Size(4, 13);
			this.lblDiastolicBp.TabIndex = 5;
			this.lblDiastolicBp.Text = "-";
			// 
			// lblSystolicBp
			// 
			this.lblSystolicBp.Location = new System.Drawing.Point(192, 112);
			this.lblSystolicBp.Name = "lblSystolicBp";
			this.lblSystolicBp.Size = new System.Drawing.Size(4, 13);
			this.lblSystolicBp.TabIndex = 5;
			this.lblSystolicBp.Text = "-";
			// 
			// lblSleep
			// 
			this.lblSleep.Location = new System.Drawing.Point(280, 152);
			this.lblSleep.Name = "lblSleep";
			this.lblSleep.Size = new System.Drawing.Size(4, 13);
			this.lblSleep.TabIndex = 5;
			this.lblSleep.Text = "-";
			// 
			// lblAmr
			// 
			this.lblAmr.Location = new System.Drawing.Point(104, 152);
			this.lblAmr.Name = "lblAmr";
			this.lblAmr.Size = new System.Drawing.Size(4, 13);
			this.lblAmr.TabIndex = 5;
			this.lblAmr.Text = "-";
			// 
			// lblActualAge
			// 
			this.lblActualAge.Location = new System.Drawing.Point(280, 336);
			this.lblActualAge.Name = "lblActualAge";
			this.lblActualAge.Size = new System.Drawing.Size(4, 13);
			this.lblActualAge.TabIndex = 5;
			this.lblActualAge.Text = "-";
			// 
			// lblMetabolicAge
			// 
			this.lblMetabolicAge.Location = new System.Drawing.Point(192, 336);
			this.lblMetabolicAge.Name = "lblMetabolicAge";
			this.lblMetabolicAge.Size = new System.Drawing.Size(4, 13);
			this.lblMetabolicAge.TabIndex = 5;
			this.lblMetabolicAge.Text = "-";
			// 
			// lblPhysique
			// 
			this.lblPhysique.Location = new System.Drawing.Point(104, 336);
			this.lblPhysique.Name = "lblPhysique";
			this.lblPhysique.Size = new System.Drawing.Size(4, 13);
			this.lblPhysique.TabIndex = 5;
			this.lblPhysique.Text = "-";
			// 
			// lblVisceralFat
			// 
			this.lblVisceralFat.Location = new System.Drawing.Point(16, 336);
			this.lblVisceralFat.Name = "lblVisceralFat";
			this.lblVisceralFat.Size = new System.Drawing.Size(4, 13);
			this.lblVisceralFat.TabIndex = 5;
			this.lblVisceralFat.Text = "-";
			// 
			// lblSkinFold
			// 
			this.lblSkinFold.Location = new System.Drawing.Point(280, 224);
			this.lblSkinFold.Name = "lblSkinFold";
			this.lblSkinFold.Size = new System.Drawing.Size(4, 13);
			this.lblSkinFold.TabIndex = 5;
			this.lblSkinFold.Text = "-";
			// 
			// lblBodyWater
			// 
			this.lblBodyWater.Location = new System.Drawing.Point(192, 224);
			this.lblBodyWater.Name = "lblBodyWater";
			this.lblBodyWater.Size = new System.Drawing.Size(4, 13);
			this.lblBodyWater.TabIndex = 5;
			this.lblBodyWater.Text = "-";
			// 
			// lblBoneMass
			// 
			this.lblBoneMass.Location = new System.Drawing.Point(104, 224);
			this.lblBoneMass.Name = "lblBoneMass";
			this.lblBoneMass.Size = new System.Drawing.Size(4, 13);
			this.lblBoneMass.TabIndex = 5;
			this.lblBoneMass.Text = "-";
			// 
			// lblVisceralFatMass
			// 
			this.lblVisceralFatMass.Location = new System.Drawing.Point(280, 264);
			this.lblVisceralFatMass.Name = "lblVisceralFatMass";
			this.lblVisceralFatMass.Size = new System.Drawing.Size(4, 13);
			this.lblVisceralFatMass.TabIndex = 5;
			this.lblVisceralFatMass.Text = "-";
			// 
			// lblVisceralFatRatio
			// 
			this.lblVisceralFatRatio.Location = new System.Drawing.Point(192, 264);
			this.lblVisceralFatRatio.Name = "lblVisceralFatRatio";
			this.lblVisceralFatRatio.Size = new System.Drawing.Size(4, 13);
			this.lblVisceralFatRatio.TabIndex = 5;
			this.lblVisceralFatRatio.Text = "-";
			// 
			// lblBodyFatMass
			// 
			this.lblBodyFatMass.Location = new System.Drawing.Point(104, 264);
			this.lblBodyFatMass.Name = "lblBodyFatMass";
			this.lblBodyFatMass.Size = new System.Drawing.Size(4, 13);
			this.lblBodyFatMass.TabIndex = 5;
			this.lblBodyFatMass.Text = "-";
			// 
			// lblBodyFatRatio
			// 
			this.lblBodyFatRatio.Location = new System.Drawing.Point(16, 264);
			this.lblBodyFatRatio.Name = "lblBodyFatRatio";
			this.lblBodyFatRatio.Size = new System.Drawing.Size(4, 13);
			this.lblBodyFatRatio.TabIndex = 5;
			this.lblBodyFatRatio.Text = "-";
			// 
			// lblMuscleMass
			// 
			this.lblMuscleMass.Location = new System.Drawing.Point(16, 224);
			this.lblMuscleMass.Name = "lblMuscleMass";
			this.lblMuscleMass.Size = new System.Drawing.Size(4, 13);
			this.lblMuscleMass.TabIndex = 5;
			this.lblMuscleMass.Text = "-";
			// 
			// lblBmr
			// 
			this.lblBmr.Location = new System.Drawing.Point(16, 152);
			this.lblBmr.Name = "lblBmr";
			this.lblBmr.Size = new System.Drawing.Size(4, 13);
			this.lblBmr.TabIndex = 5;
			this.lblBmr.Text = "-";
			// 
			// lblRestingHr
			// 
			this.lblRestingHr.Location = new System.Drawing.Point(16, 112);
			this.lblRestingHr.Name = "lblRestingHr";
			this.lblRestingHr.Size = new System.Drawing.Size(4, 13);
			this.lblRestingHr.TabIndex = 5;
			this.lblRestingHr.Text = "-";
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(104, 40);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(4, 13);
			this.lblTime.TabIndex = 5;
			this.lblTime.Text = "-";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 40);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(4, 13);
			this.lblDate.TabIndex = 5;
			this.lblDate.Text = "-";
			// 
			// lblWeight
			// 
			this.lblWeight.Location = new System.Drawing.Point(192, 40);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(4, 13);
			this.lblWeight.TabIndex = 5;
			this.lblWeight.Text = "-";
			// 
			// txtNotes
			// 
			this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtNotes.Location = new System.Drawing.Point(383, 56);
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(305, 316);
			this.txtNotes.TabIndex = 22;
			// 
			// txtBmi
			// 
			this.txtBmi.Location = new System.Drawing.Point(280, 56);
			this.txtBmi.Name = "txtBmi";
			this.txtBmi.Properties.ReadOnly = true;
			this.txtBmi.Size = new System.Drawing.Size(80, 20);
			this.txtBmi.TabIndex = 3;
			// 
			// txtSleep
			// 
			this.txtSleep.Location = new System.Drawing.Point(280, 168);
			this.txtSleep.Name = "txtSleep";
			this.txtSleep.Size = new System.Drawing.Size(80, 20);
			this.txtSleep.TabIndex = 10;
			// 
			// txtDiastolicBp
			// 
			this.txtDiastolicBp.Location = new System.Drawing.Point(280, 128);
			this.txtDiastolicBp.Name = "txtDiastolicBp";
			this.txtDiastolicBp.Size = new System.Drawing.Size(80, 20);
			this.txtDiastolicBp.TabIndex = 7;
			// 
			// txtActualAge
			// 
			this.txtActualAge.Location = new System.Drawing.Point(280, 352);
			this.txtActualAge.Name = "txtActualAge";
			this.txtActualAge.Properties.ReadOnly = true;
			this.txtActualAge.Size = new System.Drawing.Size(80, 20);
			this.txtActualAge.TabIndex = 21;
			// 
			// txtMetabolicAge
			// 
			this.txtMetabolicAge.Location = new System.Drawing.Point(192, 352);
			this.txtMetabolicAge.Name = "txtMetabolicAge";
			this.txtMetabolicAge.Size = new System.Drawing.Size(80, 20);
			this.txtMetabolicAge.TabIndex = 21;
			// 
			// txtPhysiqueRating
			// 
			this.txtPhysiqueRating.Location = new System.Drawing.Point(104, 352);
			this.txtPhysiqueRating.Name = "txtPhysiqueRating";
			this.txtPhysiqueRating.Size = new System.Drawing.Size(80, 20);
			this.txtPhysiqueRating.TabIndex = 20;
			// 
			// txtViscFatRating
			// 
			this.txtViscFatRating.Location = new System.Drawing.Point(16, 352);
			this.txtViscFatRating.Name = "txtViscFatRating";
			this.txtViscFatRating.Size = new System.Drawing.Size(80, 20);
			this.txtViscFatRating.TabIndex = 19;
			// 
			// txtViscFatRatio
			// 
			this.txtViscFatRatio.Location = new System.Drawing.Point(192, 280);
			this.txtViscFatRatio.Name = "txtViscFatRatio";
			this.txtViscFatRatio.Size = new System.Drawing.Size(80, 20);
			this.txtViscFatRatio.TabIndex = 17;
			// 
			// txtSkinFold
			// 
			this.txtSkinFold.Location = new System.Drawing.Point(280, 240);
			this.txtSkinFold.Name = "txtSkinFold";
			this.txtSkinFold.Size = new System.Drawing.Size(80, 20);
			this.txtSkinFold.TabIndex = 14;
			// 
			// txtBodyWater
			// 
			this.txtBodyWater.Location = new System.Drawing.Point(192, 240);
			this.txtBodyWater.Name = "txtBodyWater";
			this.txtBodyWater.Size = new System.Drawing.Size(80, 20);
			this.txtBodyWater.TabIndex = 13;
			// 
			// txtBodyFatRatio
			// 
			this.txtBodyFatRatio.Location = new System.Drawing.Point(16, 280);
			this.txtBodyFatRatio.Name = "txtBodyFatRatio";
			this.txtBodyFatRatio.Size = new System.Drawing.Size(80, 20);
			this.txtBodyFatRatio.TabIndex = 15;
			// 
			// txtSystolicBp
			// 
			this.txtSystolicBp.Location = new System.Drawing.Point(192, 128);
			this.txtSystolicBp.Name = "txtSystolicBp";
			this.txtSystolicBp.Size = new System.Drawing.Size(80, 20);
			this.txtSystolicBp.TabIndex = 6;
			// 
			// txtMaximumHr
			// 
			this.txtMaximumHr.Properties.FormatterType = FormatterType.HeartRate;
			this.txtMaximumHr.Location = new System.Drawing.Point(104, 128);
			this.txtMaximumHr.Name = "txtMaximumHr";
			this.txtMaximumHr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtMaximumHr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtMaximumHr.Size = new System.Drawing.Size(80, 20);
			this.txtMaximumHr.TabIndex = 5;
			// 
			// txtAmr
			// 
			this.txtAmr.Properties.FormatterType = FormatterType.Energy;
			this.txtAmr.Location = new System.Drawing.Point(104, 168);
			this.txtAmr.Name = "txtAmr";
			this.txtAmr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtAmr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtAmr.Size = new System.Drawing.Size(80, 20);
			this.txtAmr.TabIndex = 9;
			// 
			// txtBmr
			// 
			this.txtBmr.Properties.FormatterType = FormatterType.Energy;
			this.txtBmr.Location = new System.Drawing.Point(16, 168);
			this.txtBmr.Name = "txtBmr";
			this.txtBmr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtBmr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtBmr.Size = new System.Drawing.Size(80, 20);
			this.txtBmr.TabIndex = 8;
			this.txtBmr.Modified += new System.EventHandler(this.txtBmr_Modified);
			// 
			// txtRestingHr
			// 
			this.txtRestingHr.Properties.FormatterType = FormatterType.HeartRate;
			this.txtRestingHr.Location = new System.Drawing.Point(16, 128);
			this.txtRestingHr.Name = "txtRestingHr";
			this.txtRestingHr.Properties.EditFormat.FormatString = "{0:N0}";
			this.txtRestingHr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtRestingHr.Size = new System.Drawing.Size(80, 20);
			this.txtRestingHr.TabIndex = 4;
			// 
			// txtBoneMass
			// 
			this.txtBoneMass.Properties.FormatterType = FormatterType.Weight;
			this.txtBoneMass.Location = new System.Drawing.Point(104, 240);
			this.txtBoneMass.Name = "txtBoneMass";
			this.txtBoneMass.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtBoneMass.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtBoneMass.Size = new System.Drawing.Size(80, 20);
			this.txtBoneMass.TabIndex = 12;
			// 
			// txtBodyFatMass
			// 
			this.txtBodyFatMass.Properties.FormatterType = FormatterType.Weight;
			this.txtBodyFatMass.Location = new System.Drawing.Point(104, 280);
			this.txtBodyFatMass.Name = "txtBodyFatMass";
			this.txtBodyFatMass.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtBodyFatMass.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtBodyFatMass.Size = new System.Drawing.Size(80, 20);
			this.txtBodyFatMass.TabIndex = 16;
			// 
			// txtMuscleMass
			// 
			this.txtMuscleMass.Properties.FormatterType = FormatterType.Weight;
			this.txtMuscleMass.Location = new System.Drawing.Point(16, 240);
			this.txtMuscleMass.Name = "txtMuscleMass";
			this.txtMuscleMass.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtMuscleMass.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtMuscleMass.Size = new System.Drawing.Size(80, 20);
			this.txtMuscleMass.TabIndex = 11;
			// 
			// txtViscFatMass
			// 
			this.txtViscFatMass.Properties.FormatterType = FormatterType.Weight;
			this.txtViscFatMass.Location = new System.Drawing.Point(280, 280);
			this.txtViscFatMass.Name = "txtViscFatMass";
			this.txtViscFatMass.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtViscFatMass.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtViscFatMass.Size = new System.Drawing.Size(80, 20);
			this.txtViscFatMass.TabIndex = 18;
			// 
			// txtWeight
			// 
			this.txtWeight.Properties.FormatterType = FormatterType.Weight;
			this.txtWeight.Location = new System.Drawing.Point(192, 56);
			this.txtWeight.Name = "txtWeight";
			this.txtWeight.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtWeight.Size = new System.Drawing.Size(80, 20);
			this.txtWeight.TabIndex = 2;
			this.txtWeight.EditValueChanged += new System.EventHandler(this.BmrDependency_EditValueChanged);
			// 
			// pnlNotes
			// 
			this.pnlNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlNotes.Caption = "";
			this.pnlNotes.DownImage = null;
			this.pnlNotes.Location = new System.Drawing.Point(375, 16);
			this.pnlNotes.LockButtonVisible = false;
			this.pnlNotes.Name = "pnlNotes";
			this.pnlNotes.Size = new System.Drawing.Size(321, 20);
			this.pnlNotes.TabIndex = 0;
			this.pnlNotes.TabStop = false;
			this.pnlNotes.UpImage = null;
			// 
			// pnlFitness
			// 
			this.pnlFitness.Caption = "";
			this.pnlFitness.DownImage = null;
			this.pnlFitness.Location = new System.Drawing.Point(8, 88);
			this.pnlFitness.LockButtonVisible = false;
			this.pnlFitness.Name = "pnlFitness";
			this.pnlFitness.Size = new System.Drawing.Size(360, 20);
			this.pnlFitness.TabIndex = 0;
			this.pnlFitness.TabStop = false;
			this.pnlFitness.UpImage = null;
			// 
			// pnlRating
			// 
			this.pnlRating.Caption = "";
			this.pnlRating.DownImage = null;
			this.pnlRating.Location = new System.Drawing.Point(8, 312);
			this.pnlRating.LockButtonVisible = false;
			this.pnlRating.Name = "pnlRating";
			this.pnlRating.Size = new System.Drawing.Size(360, 20);
			this.pnlRating.TabIndex = 0;
			this.pnlRating.TabStop = false;
			this.pnlRating.UpImage = null;
			// 
			// pnlBody
			// 
			this.pnlBody.Caption = "";
			this.pnlBody.DownImage = null;
			this.pnlBody.Location = new System.Drawing.Point(8, 200);
			this.pnlBody.LockButtonVisible = false;
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(360, 20);
			this.pnlBody.TabIndex = 0;
			this.pnlBody.TabStop = false;
			this.pnlBody.UpImage = null;
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.Caption = "";
			this.pnlGeneral.DownImage = null;
			this.pnlGeneral.Location = new System.Drawing.Point(8, 16);
			this.pnlGeneral.LockButtonVisible = false;
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(360, 20);
			this.pnlGeneral.TabIndex = 0;
			this.pnlGeneral.TabStop = false;
			this.pnlGeneral.UpImage = null;
			// 
			// imcSmall
			// 
			this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
			this.imcSmall.Images.SetKeyName(0, "Delete.png");
			this.imcSmall.Images.SetKeyName(1, "New.png");
			// 
			// imcStates
			// 
			this.imcStates.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcStates.ImageStream")));
			this.imcStates.Images.SetKeyName(0, "Active.png");
			this.imcStates.Images.SetKeyName(1, "Expired.png");
			this.imcStates.Images.SetKeyName(2, "Retired.png");
			// 
			// pnlClient
			// 
			this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlClient.Appearance.Options.UseBackColor = true;
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.panelControl1);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Location = new System.Drawing.Point(0, 80);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
			this.pnlClient.Size = new System.Drawing.Size(721, 391);
			this.pnlClient.TabIndex = 3;
			// 
			// dlgOpenFile
			// 
			this.dlgOpenFile.Filter = "All Files (*.*)|*.*";
			this.dlgOpenFile.FilterIndex = 0;
			// 
			// HealthRecordView
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(721, 507);
			this.Controls.Add(this.pnlClient);
			this.Description = "";
			this.Name = "HealthRecordView";
			this.Text = "";
			this.Controls.SetChildIndex(this.pnlClient, 0);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNotes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBmi.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSleep.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDiastolicBp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActualAge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMetabolicAge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPhysiqueRating.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatRating.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatRatio.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSkinFold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyWater.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyFatRatio.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSystolicBp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaximumHr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAmr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBmr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestingHr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBoneMass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBodyFatMass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMuscleMass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtViscFatMass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcStates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    }
}
