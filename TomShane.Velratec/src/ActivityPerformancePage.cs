/*
 * Shows an activity's heart-rate, cadence and power figures in unit-aware editors, bound two-way
 * to the Activity given to the constructor. The constructor builds the controls and then keeps the
 * activity. OnSetupEditors binds each editor and each group's lock button to a property of that
 * activity, so it depends on the field already being set. OnLocalizeStrings replaces the "-"
 * placeholder captions and label texts that the designer code assigns.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// Defines the fields found within the activity performance page.
    /// </summary>
    class ActivityPerformancePage : BasePage
    {
        #region Instance Fields
        /// <summary>
        /// Model object that every binding in OnSetupEditors targets; it is assigned once, in the
        /// constructor.
        /// </summary>
        Activity activity;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl lblHeartRateAvg;
        private LabelControl lblHeartRateMin;
        private LabelControl lblPowerAvg;
        private LabelControl lblPowerMax;
        private LabelControl lblCadenceAvg;
        private LabelControl lblCadenceMax;
        private GroupLabel grpHeartRate;
        private GroupLabel grpPower;
        private GroupLabel grpCadence;
        private LabelControl lblHeartRateMax;
        private UnitsEdit txtHeartRateAvg;
        private UnitsEdit txtHeartRateMin;
        private UnitsEdit txtHeartRateMax;
        private UnitsEdit txtPowerAvg;
        private UnitsEdit txtPowerMax;
        private UnitsEdit txtCadenceAvg;
        private UnitsEdit txtCadenceMax;
        #endregion
        #region Constructors/Destructor/Dispose
        /// <summary>
        /// Creates a new <see cref="ActivityPerformancePage"/> object.
        /// </summary>
        public ActivityPerformancePage(Activity activity)
            : base()
        {
            // Builds and places all child controls first, so the fields are non-null before any
            // override uses them.
            InitializeComponent();

            this.activity = activity;
        }

        /// <summary>
        /// Commands the <see cref="ActivityPerformancePage"/> to clean up its resources.
        /// </summary>
        /// <param name="disposing"><b>True</b> if the object is disposing, otherwise <b>False</b>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs after the container cleanup; the base Control disposal also disposes the child
            // controls added in InitializeComponent.
            base.Dispose(disposing);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Localizes the strings of the control.
        /// </summary>
        protected override void OnLocalizeStrings()
        {
            // Lets the base page localize its own strings before this page's captions are set.
            base.OnLocalizeStrings();

            grpHeartRate.Caption = Strings["Group.HeartRate"];
            grpCadence.Caption = Strings["Group.Cadence"];
            grpPower.Caption = Strings["Group.Power"];

            // Labels pass ":" as a second key argument, which the group captions above do not.
            lblHeartRateAvg.Text = Strings["Label.HeartRateAverage", ":"];
            lblHeartRateMin.Text = Strings["Label.HeartRateMinimum", ":"];
            lblHeartRateMax.Text = Strings["Label.HeartRateMaximum", ":"];
            lblCadenceAvg.Text = Strings["Label.CadenceAverage", ":"];
            lblCadenceMax.Text = Strings["Label.CadenceMaximum", ":"];
            lblPowerAvg.Text = Strings["Label.PowerAverage", ":"];
            lblPowerMax.Text = Strings["Label.PowerMaximum", ":"];
        }

        #endregion
        #region Methods
        /// <summary>
        /// Sets up the control's editors.
        /// </summary>
        protected override void OnSetupEditors()
        {
            // OnPropertyChanged writes the lock state to the activity as soon as the button
            // toggles, instead of waiting for validation.
            grpHeartRate.CheckButton.DataBindings.Add("Checked", activity, "LockHeartRate", false, DataSourceUpdateMode.OnPropertyChanged);
            grpPower.CheckButton.DataBindings.Add("Checked", activity, "LockPower", false, DataSourceUpdateMode.OnPropertyChanged);
            grpCadence.CheckButton.DataBindings.Add("Checked", activity, "LockCadence", false, DataSourceUpdateMode.OnPropertyChanged);

            // These bindings use the default update mode, so an edited value reaches the activity
            // only when the editor validates, such as on losing focus.
            txtHeartRateAvg.DataBindings.Add("EditValue", activity, "AverageHeartRate");
            // Replaces the Distance formatter set by the designer code, so the value is shown as a
            // heart rate.
            txtHeartRateAvg.Properties.FormatterType = FormatterType.HeartRate;
            txtHeartRateMin.DataBindings.Add("EditValue", activity, "MinimumHeartRate");
            txtHeartRateMin.Properties.FormatterType = FormatterType.HeartRate;
            txtHeartRateMax.DataBindings.Add("EditValue", activity, "MaximumHeartRate");
            txtHeartRateMax.Properties.FormatterType = FormatterType.HeartRate;
            
            // Cadence editors get the Cadence formatter in place of the designer's Distance
            // setting.
            txtCadenceAvg.DataBindings.Add("EditValue", activity, "AverageCadence");
            txtCadenceAvg.Properties.FormatterType = FormatterType.Cadence;
            txtCadenceMax.DataBindings.Add("EditValue", activity, "MaximumCadence");
            txtCadenceMax.Properties.FormatterType = FormatterType.Cadence;
            
            // Power editors get the Power formatter in place of the designer's Distance setting.
            txtPowerAvg.DataBindings.Add("EditValue", activity, "AveragePower");
            txtPowerAvg.Properties.FormatterType = FormatterType.Power;
            txtPowerMax.DataBindings.Add("EditValue", activity, "MaximumPower");
            txtPowerMax.Properties.FormatterType = FormatterType.Power;
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityPerformancePage));
            this.lblHeartRateAvg = new DevExpress.XtraEditors.LabelControl();
            this.lblHeartRateMin = new DevExpress.XtraEditors.LabelControl();
            this.lblPowerAvg = new DevExpress.XtraEditors.LabelControl();
            this.lblPowerMax = new DevExpress.XtraEditors.LabelControl();
            this.lblCadenceAvg = new DevExpress.XtraEditors.LabelControl();
            this.lblCadenceMax = new DevExpress.XtraEditors.LabelControl();
            this.grpHeartRate = new GroupLabel();
            this.grpPower = new GroupLabel();
            this.grpCadence = new GroupLabel();
            this.lblHeartRateMax = new DevExpress.XtraEditors.LabelControl();
            this.txtHeartRateAvg = new UnitsEdit();
            this.txtHeartRateMin = new UnitsEdit();
            this.txtHeartRateMax = new UnitsEdit();
            this.txtPowerAvg = new UnitsEdit();
            this.txtPowerMax = new UnitsEdit();
            this.txtCadenceAvg = new UnitsEdit();
            this.txtCadenceMax = new UnitsEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateAvg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerAvg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCadenceAvg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCadenceMax.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeartRateAvg
            // 
            this.lblHeartRateAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHeartRateAvg.Location = new System.Drawing.Point(16, 40);
            this.lblHeartRateAvg.Name = "lblHeartRateAvg";
            this.lblHeartRateAvg.Size = new System.Drawing.Size(80, 13);
            this.lblHeartRateAvg.TabIndex = 2;
            this.lblHeartRateAvg.Text = "-";
            // 
            // lblHeartRateMin
            // 
            this.lblHeartRateMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHeartRateMin.Location = new System.Drawing.Point(112, 40);
            this.lblHeartRateMin.Name = "lblHeartRateMin";
            this.lblHeartRateMin.Size = new System.Drawing.Size(80, 13);
            this.lblHeartRateMin.TabIndex = 2;
            this.lblHeartRateMin.Text = "-";
            // 
            // lblPowerAvg
            // 
            this.lblPowerAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPowerAvg.Location = new System.Drawing.Point(208, 112);
            this.lblPowerAvg.Name = "lblPowerAvg";
            this.lblPowerAvg.Size = new System.Drawing.Size(80, 13);
            this.lblPowerAvg.TabIndex = 2;
            this.lblPowerAvg.Text = "-";
            // 
            // lblPowerMax
            // 
            this.lblPowerMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPowerMax.Location = new System.Drawing.Point(304, 112);
            this.lblPowerMax.Name = "lblPowerMax";
            this.lblPowerMax.Size = new System.Drawing.Size(80, 13);
            this.lblPowerMax.TabIndex = 2;
            this.lblPowerMax.Text = "-";
            // 
            // lblCadenceAvg
            // 
            this.lblCadenceAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCadenceAvg.Location = new System.Drawing.Point(16, 112);
            this.lblCadenceAvg.Name = "lblCadenceAvg";
            this.lblCadenceAvg.Size = new System.Drawing.Size(80, 13);
            this.lblCadenceAvg.TabIndex = 2;
            this.lblCadenceAvg.Text = "-";
            // 
            // lblCadenceMax
            // 
            this.lblCadenceMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCadenceMax.Location = new System.Drawing.Point(112, 112);
            this.lblCadenceMax.Name = "lblCadenceMax";
            this.lblCadenceMax.Size = new System.Drawing.Size(80, 13);
            this.lblCadenceMax.TabIndex = 2;
            this.lblCadenceMax.Text = "-";
            // 
            // grpHeartRate
            // 
            this.grpHeartRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHeartRate.Caption = "-";
            this.grpHeartRate.DownImage = TomShane.Velratec.Properties.Resources.Lock;
            this.grpHeartRate.Location = new System.Drawing.Point(8, 16);
            this.grpHeartRate.LockButtonVisible = true;
            this.grpHeartRate.Name = "grpHeartRate";
            this.grpHeartRate.Size = new System.Drawing.Size(392, 20);
            this.grpHeartRate.TabIndex = 0;
            this.grpHeartRate.TabStop = false;
            this.grpHeartRate.UpImage = TomShane.Velratec.Properties.Resources.Unlock;
            // 
            // grpPower
            // 
            this.grpPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPower.Caption = "-";
            this.grpPower.DownImage = ((System.Drawing.Image)(resources.GetObject("grpPower.DownImage")));
            this.grpPower.Location = new System.Drawing.Point(208, 88);
            this.grpPower.LockButtonVisible = true;
            this.grpPower.Name = "grpPower";
            this.grpPower.Size = new System.Drawing.Size(192, 20);
            this.grpPower.TabIndex = 7;
            this.grpPower.TabStop = false;
            this.grpPower.UpImage = ((System.Drawing.Image)(resources.GetObject("grpPower.UpImage")));
            // 
            // grpCadence
            // 
            this.grpCadence.Caption = "-";
            this.grpCadence.DownImage = ((System.Drawing.Image)(resources.GetObject("grpCadence.DownImage")));
            this.grpCadence.Location = new System.Drawing.Point(8, 88);
            this.grpCadence.LockButtonVisible = true;
            this.grpCadence.Name = "grpCadence";
            this.grpCadence.Size = new System.Drawing.Size(192, 20);
            this.grpCadence.TabIndex = 4;
            this.grpCadence.TabStop = false;
            this.grpCadence.UpImage = ((System.Drawing.Image)(resources.GetObject("grpCadence.UpImage")));
            // 
            // lblHeartRateMax
            // 
            this.lblHeartRateMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHeartRateMax.Location = new System.Drawing.Point(208, 40);
            this.lblHeartRateMax.Name = "lblHeartRateMax";
            this.lblHeartRateMax.Size = new System.Drawing.Size(80, 13);
            this.lblHeartRateMax.TabIndex = 2;
            this.lblHeartRateMax.Text = "-";
            // 
            // txtHeartRateAvg
            // 
            this.txtHeartRateAvg.Location = new System.Drawing.Point(16, 56);
            this.txtHeartRateAvg.Name = "txtHeartRateAvg";
            this.txtHeartRateAvg.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtHeartRateAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtHeartRateAvg.Properties.FormatterType = FormatterType.Distance;
            this.txtHeartRateAvg.Properties.UseBaseUnits = false;
            this.txtHeartRateAvg.Size = new System.Drawing.Size(88, 20);
            this.txtHeartRateAvg.TabIndex = 1;
            // 
            // txtHeartRateMin
            // 
            this.txtHeartRateMin.Location = new System.Drawing.Point(112, 56);
            this.txtHeartRateMin.Name = "txtHeartRateMin";
            this.txtHeartRateMin.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtHeartRateMin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtHeartRateMin.Properties.FormatterType = FormatterType.Distance;
            this.txtHeartRateMin.Properties.UseBaseUnits = false;
            this.txtHeartRateMin.Size = new System.Drawing.Size(88, 20);
            this.txtHeartRateMin.TabIndex = 2;
            // 
            // txtHeartRateMax
            // 
            this.txtHeartRateMax.Location = new System.Drawing.Point(208, 56);
            this.txtHeartRateMax.Name = "txtHeartRateMax";
            this.txtHeartRateMax.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtHeartRateMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtHeartRateMax.Properties.FormatterType = FormatterType.Distance;
            this.txtHeartRateMax.Properties.UseBaseUnits = false;
            this.txtHeartRateMax.Size = new System.Drawing.Size(88, 20);
            this.txtHeartRateMax.TabIndex = 3;
            // 
            // txtPowerAvg
            // 
            this.txtPowerAvg.Location = new System.Drawing.Point(208, 128);
            this.txtPowerAvg.Name = "txtPowerAvg";
            this.txtPowerAvg.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtPowerAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtPowerAvg.Properties.FormatterType = FormatterType.Distance;
            this.txtPowerAvg.Properties.UseBaseUnits = false;
            this.txtPowerAvg.Size = new System.Drawing.Size(88, 20);
            this.txtPowerAvg.TabIndex = 8;
            // 
            // txtPowerMax
            // 
            this.txtPowerMax.Location = new System.Drawing.Point(304, 128);
            this.txtPowerMax.Name = "txtPowerMax";
            this.txtPowerMax.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtPowerMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtPowerMax.Properties.FormatterType = FormatterType.Distance;
            this.txtPowerMax.Properties.UseBaseUnits = false;
            this.txtPowerMax.Size = new System.Drawing.Size(88, 20);
            this.txtPowerMax.TabIndex = 9;
            // 
            // txtCadenceAvg
            // 
            this.txtCadenceAvg.Location = new System.Drawing.Point(16, 128);
            this.txtCadenceAvg.Name = "txtCadenceAvg";
            this.txtCadenceAvg.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtCadenceAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtCadenceAvg.Properties.FormatterType = FormatterType.Distance;
            this.txtCadenceAvg.Properties.UseBaseUnits = false;
            this.txtCadenceAvg.Size = new System.Drawing.Size(88, 20);
            this.txtCadenceAvg.TabIndex = 5;
            // 
            // txtCadenceMax
            // 
            this.txtCadenceMax.Location = new System.Drawing.Point(112, 128);
            this.txtCadenceMax.Name = "txtCadenceMax";
            this.txtCadenceMax.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtCadenceMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtCadenceMax.Properties.FormatterType = FormatterType.Distance;
            this.txtCadenceMax.Properties.UseBaseUnits = false;
            this.txtCadenceMax.Size = new System.Drawing.Size(88, 20);
            this.txtCadenceMax.TabIndex = 6;
            // 
            // ActivityPerformancePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtHeartRateMax);
            this.Controls.Add(this.txtHeartRateMin);
            this.Controls.Add(this.txtCadenceMax);
            this.Controls.Add(this.txtCadenceAvg);
            this.Controls.Add(this.txtPowerMax);
            this.Controls.Add(this.txtPowerAvg);
            this.Controls.Add(this.txtHeartRateAvg);
            this.Controls.Add(this.grpCadence);
            this.Controls.Add(this.grpPower);
            this.Controls.Add(this.grpHeartRate);
            this.Controls.Add(this.lblCadenceMax);
            this.Controls.Add(this.lblPowerMax);
            this.Controls.Add(this.lblHeartRateMax);
            this.Controls.Add(this.lblCadenceAvg);
            this.Controls.Add(this.lblHeartRateMin);
            this.Controls.Add(this.lblPowerAvg);
            this.Controls.Add(this.lblHeartRateAvg);
            this.Name = "ActivityPerformancePage";
            this.Size = new System.Drawing.Size(408, 376);
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateAvg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeartRateMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerAvg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCadenceAvg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCadenceMax.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
