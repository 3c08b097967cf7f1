/*
 * Options page for smoothing and processing settings. It holds sliders for the degree and number
 * of passes of elevation and speed smoothing, an editor for the zero-speed threshold, and check
 * boxes for zero handling and derived values. The constructor builds every control with "-"
 * placeholder captions. OnLocalizeStrings replaces those captions with localized text, and
 * OnSetupEditors binds every editor to Context.Options through BindEditors. BindEditors can also
 * be called again later to point the same controls at another options object.
 */
using TomShane.Velratec.Core;

namespace TomShane.Velratec
{
    internal class OptionsProcessingPage : BasePage
    {
        /// <summary>
        /// Container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblElevationDegree;
        private DevExpress.XtraEditors.LabelControl lblElevationPasses;
        private DevExpress.XtraEditors.LabelControl lblZeroSpeed;
        private DevExpress.XtraEditors.LabelControl lblSpeedDegree;
        private DevExpress.XtraEditors.LabelControl lblSpeedPasses;
        private GroupLabel grpElevation;
        private GroupLabel grpSpeed;
        private GroupLabel grpZeros;
        private GroupLabel grpCalculate;
        /// <summary>
        /// Sliders run up to the Maximum of 9 set in InitializeComponent. Each one writes straight
        /// into its options property while it is dragged.
        /// </summary>
        public DevExpress.XtraEditors.TrackBarControl trkElevationDegree;
        public DevExpress.XtraEditors.TrackBarControl trkElevationPasses;
        public DevExpress.XtraEditors.TrackBarControl trkSpeedDegree;
        public DevExpress.XtraEditors.TrackBarControl trkSpeedPasses;
        public UnitsEdit txtZeroSpeed;
        public DevExpress.XtraEditors.CheckEdit chkZerosCadence;
        public DevExpress.XtraEditors.CheckEdit chkZerosPower;
        public DevExpress.XtraEditors.CheckEdit chkCalculateDistance;
        public DevExpress.XtraEditors.CheckEdit chkCalculateSpeed;
        public DevExpress.XtraEditors.CheckEdit chkCalculateGradient;
        public DevExpress.XtraEditors.CheckEdit chkCalculateEnergy;
        /// <summary>
        /// Read-only grey labels beside each slider that show its current value in parentheses.
        /// </summary>
        public DevExpress.XtraEditors.LabelControl txtElevationDegree;
        public DevExpress.XtraEditors.LabelControl txtElevationPasses;
        public DevExpress.XtraEditors.LabelControl txtSpeedDegree;
        public DevExpress.XtraEditors.LabelControl txtSpeedPasses;

        /// <summary>
        /// After this call every caption is still "-" until OnLocalizeStrings runs.
        /// </summary>
        public OptionsProcessingPage()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The label lookups pass ":" as a second index to Strings, unlike the group and check
        /// captions.
        /// </summary>
        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.grpElevation.Caption = this.Strings["ProcessingPage.Group.Elevation"];
            this.grpSpeed.Caption = this.Strings["ProcessingPage.Group.Speed"];
            this.grpZeros.Caption = this.Strings["ProcessingPage.Group.Zeros"];
            this.grpCalculate.Caption = this.Strings["ProcessingPage.Group.Calculate"];
            this.lblElevationDegree.Text = this.Strings["ProcessingPage.Label.ElevationDegree", ":" ];
            this.lblElevationPasses.Text = this.Strings["ProcessingPage.Label.ElevationPasses", ":" ];
            this.lblSpeedDegree.Text = this.Strings["ProcessingPage.Label.SpeedDegree", ":" ];
            this.lblSpeedPasses.Text = this.Strings["ProcessingPage.Label.SpeedPasses", ":" ];
            this.lblZeroSpeed.Text = this.Strings["ProcessingPage.Label.ZeroSpeed", ":" ];
            this.chkZerosCadence.Text = this.Strings["ProcessingPage.Check.ZerosCadence"];
            this.chkZerosPower.Text = this.Strings["ProcessingPage.Check.ZerosPower"];
            this.chkCalculateDistance.Text = this.Strings["ProcessingPage.Check.CalculateDistance"];
            this.chkCalculateSpeed.Text = this.Strings["ProcessingPage.Check.CalculateSpeed"];
            this.chkCalculateGradient.Text = this.Strings["ProcessingPage.Check.CalculateGradient"];
            this.chkCalculateEnergy.Text = this.Strings["ProcessingPage.Check.CalculateEnergy"];
        }

        protected override void OnSetupEditors()
        {
            this.BindEditors(Context.Options);
        }

        /// <summary>
        /// Callable repeatedly with any object that exposes the named properties. Each call first
        /// clears every existing binding and then rebinds all fifteen editors.
        /// </summary>
        public void BindEditors(object source)
        {
            // Clearing is required because Windows Forms throws ArgumentException when a second
            // binding targets a control property that is already bound.
            this.trkElevationDegree.DataBindings.Clear();
            this.trkElevationPasses.DataBindings.Clear();
            this.txtElevationDegree.DataBindings.Clear();
            this.txtElevationPasses.DataBindings.Clear();

            this.trkSpeedDegree.DataBindings.Clear();
            this.trkSpeedPasses.DataBindings.Clear();
            this.txtSpeedDegree.DataBindings.Clear();
            this.txtSpeedPasses.DataBindings.Clear();

            this.txtZeroSpeed.DataBindings.Clear();
            this.chkZerosCadence.DataBindings.Clear();
            this.chkZerosPower.DataBindings.Clear();
            this.chkCalculateDistance.DataBindings.Clear();
            this.chkCalculateSpeed.DataBindings.Clear();
            this.chkCalculateGradient.DataBindings.Clear();
            this.chkCalculateEnergy.DataBindings.Clear();

            // Formatting stays off and the update mode is OnPropertyChanged. This pushes each
            // slider move into the source immediately, not only when focus leaves.
            this.trkElevationDegree.DataBindings.Add("EditValue", source, "ElevationSmoothingDegree", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // Formatting is enabled with the custom numeric format "(0)", so a source value of 3
            // is shown as "(3)". The 0 argument is the null value passed to the binding.
            this.txtElevationDegree.DataBindings.Add("Text", source, "ElevationSmoothingDegree", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, 0, "(0)");
            this.trkElevationPasses.DataBindings.Add("EditValue", source, "ElevationSmoothingPasses", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.txtElevationPasses.DataBindings.Add("Text", source, "ElevationSmoothingPasses", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, 0, "(0)");

            this.trkSpeedDegree.DataBindings.Add("EditValue", source, "SpeedSmoothingDegree", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.txtSpeedDegree.DataBindings.Add("Text", source, "SpeedSmoothingDegree", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, 0, "(0)");
            this.trkSpeedPasses.DataBindings.Add("EditValue", source, "SpeedSmoothingPasses", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.txtSpeedPasses.DataBindings.Add("Text", source, "SpeedSmoothingPasses", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, 0, "(0)");

            // This overload uses no formatting and the default OnValidation mode. The zero-speed
            // editor and the check boxes therefore write back only when the control validates, for
            // example when focus moves away.
            this.txtZeroSpeed.DataBindings.Add("EditValue", source, "ZeroSpeedThreshold");
            this.chkZerosCadence.DataBindings.Add("EditValue", source, "ZerosInCadence");
            this.chkZerosPower.DataBindings.Add("EditValue", source, "ZerosInPower");
            this.chkCalculateDistance.DataBindings.Add("EditValue", source, "CalculateDistance");
            this.chkCalculateSpeed.DataBindings.Add("EditValue", source, "CalculateSpeed");
            this.chkCalculateGradient.DataBindings.Add("EditValue", source, "CalculateGradient");
            this.chkCalculateEnergy.DataBindings.Add("EditValue", source, "CalculateEnergy");
        }

        public override void Refresh()
        {
            base.Refresh();
            this.txtZeroSpeed.Refresh();
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose call, not from a finalizer. The
        /// null check covers a container that was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpElevation = new TomShane.Velratec.GroupLabel();
            this.grpSpeed = new TomShane.Velratec.GroupLabel();
            this.grpZeros = new TomShane.Velratec.GroupLabel();
            this.grpCalculate = new TomShane.Velratec.GroupLabel();
            this.trkElevationDegree = new DevExpress.XtraEditors.TrackBarControl();
            this.lblElevationDegree = new DevExpress.XtraEditors.LabelControl();
            this.trkElevationPasses = new DevExpress.XtraEditors.TrackBarControl();
            this.lblElevationPasses = new DevExpress.XtraEditors.LabelControl();
            this.lblZeroSpeed = new DevExpress.XtraEditors.LabelControl();
            this.trkSpeedDegree = new DevExpress.XtraEditors.TrackBarControl();
            this.trkSpeedPasses = new DevExpress.XtraEditors.TrackBarControl();
            this.lblSpeedDegree = new DevExpress.XtraEditors.LabelControl();
            this.lblSpeedPasses = new DevExpress.XtraEditors.LabelControl();
            this.txtZeroSpeed = new TomShane.Velratec.UnitsEdit();
            this.chkZerosCadence = new DevExpress.XtraEditors.CheckEdit();
            this.chkZerosPower = new DevExpress.XtraEditors.CheckEdit();
            this.chkCalculateDistance = new DevExpress.XtraEditors.CheckEdit();
            this.chkCalculateSpeed = new DevExpress.XtraEditors.CheckEdit();
            this.chkCalculateGradient = new DevExpress.XtraEditors.CheckEdit();
            this.chkCalculateEnergy = new DevExpress.XtraEditors.CheckEdit();
            this.txtElevationDegree = new DevExpress.XtraEditors.LabelControl();
            this.txtElevationPasses = new DevExpress.XtraEditors.LabelControl();
            this.txtSpeedDegree = new DevExpress.XtraEditors.LabelControl();
            this.txtSpeedPasses = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationDegree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationDegree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationPasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationPasses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedDegree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedDegree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedPasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedPasses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZeroSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZerosCadence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZerosPower.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateGradient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateEnergy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpElevation
            // 
            this.grpElevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpElevation.Caption = "-";
            this.grpElevation.DownImage = null;
            this.grpElevation.Location = new System.Drawing.Point(8, 16);
            this.grpElevation.LockButtonVisible = false;
            this.grpElevation.Name = "grpElevation";
            this.grpElevation.Size = new System.Drawing.Size(352, 20);
            this.grpElevation.TabIndex = 0;
            this.grpElevation.TabStop = false;
            this.grpElevation.UpImage = null;
            // 
            // grpSpeed
            // 
            this.grpSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSpeed.Caption = "-";
            this.grpSpeed.DownImage = null;
            this.grpSpeed.Location = new System.Drawing.Point(8, 112);
            this.grpSpeed.LockButtonVisible = false;
            this.grpSpeed.Name = "grpSpeed";
            this.grpSpeed.Size = new System.Drawing.Size(352, 20);
            this.grpSpeed.TabIndex = 3;
            this.grpSpeed.TabStop = false;
            this.grpSpeed.UpImage = null;
            // 
            // grpZeros
            // 
            this.grpZeros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpZeros.Caption = "-";
            this.grpZeros.DownImage = null;
            this.grpZeros.Location = new System.Drawing.Point(8, 208);
            this.grpZeros.LockButtonVisible = false;
            this.grpZeros.Name = "grpZeros";
            this.grpZeros.Size = new System.Drawing.Size(352, 20);
            this.grpZeros.TabIndex = 7;
            this.grpZeros.TabStop = false;
            this.grpZeros.UpImage = null;
            // 
            // grpCalculate
            // 
            this.grpCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCalculate.Caption = "-";
            this.grpCalculate.DownImage = null;
            this.grpCalculate.Location = new System.Drawing.Point(8, 272);
            this.grpCalculate.LockButtonVisible = false;
            this.grpCalculate.Name = "grpCalculate";
            this.grpCalculate.Size = new System.Drawing.Size(352, 20);
            this.grpCalculate.TabIndex = 10;
            this.grpCalculate.TabStop = false;
            this.grpCalculate.UpImage = null;
            // 
            // trkElevationDegree
            // 
            this.trkElevationDegree.EditValue = null;
            this.trkElevationDegree.Location = new System.Drawing.Point(128, 40);
            this.trkElevationDegree.Name = "trkElevationDegree";
            this.trkElevationDegree.Properties.AutoSize = false;
            this.trkElevationDegree.Properties.Maximum = 9;
            this.trkElevationDegree.Size = new System.Drawing.Size(112, 32);
            this.trkElevationDegree.TabIndex = 1;
            // 
            // lblElevationDegree
            // 
            this.lblElevationDegree.Location = new System.Drawing.Point(16, 48);
            this.lblElevationDegree.Name = "lblElevationDegree";
            this.lblElevationDegree.Size = new System.Drawing.Size(4, 13);
            this.lblElevationDegree.TabIndex = 2;
            this.lblElevationDegree.Text = "-";
            // 
            // trkElevationPasses
            // 
            this.trkElevationPasses.EditValue = null;
            this.trkElevationPasses.Location = new System.Drawing.Point(128, 72);
            this.trkElevationPasses.Name = "trkElevationPasses";
            this.trkElevationPasses.Properties.AutoSize = false;
            this.trkElevationPasses.Properties.Maximum = 9;
            this.trkElevationPasses.Size = new System.Drawing.Size(112, 32);
            this.trkElevationPasses.TabIndex = 2;
            // 
            // lblElevationPasses
            // 
            this.lblElevationPasses.Location = new System.Drawing.Point(16, 80);
            this.lblElevationPasses.Name = "lblElevationPasses";
            this.lblElevationPasses.Size = new System.Drawing.Size(4, 13);
            this.lblElevationPasses.TabIndex = 2;
            this.lblElevationPasses.Text = "-";
            // 
            // lblZeroSpeed
            // 
            this.lblZeroSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZeroSpeed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblZeroSpeed.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.lblZeroSpeed.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblZeroSpeed.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblZeroSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblZeroSpeed.Location = new System.Drawing.Point(272, 144);
            this.lblZeroSpeed.Name = "lblZeroSpeed";
            this.lblZeroSpeed.Size = new System.Drawing.Size(80, 29);
            this.lblZeroSpeed.TabIndex = 2;
            this.lblZeroSpeed.Text = "-";
            // 
            // trkSpeedDegree
            // 
            this.trkSpeedDegree.EditValue = null;
            this.trkSpeedDegree.Location = new System.Drawing.Point(128, 136);
            this.trkSpeedDegree.Name = "trkSpeedDegree";
            this.trkSpeedDegree.Properties.AutoSize = false;
            this.trkSpeedDegree.Properties.Maximum = 9;
            this.trkSpeedDegree.Size = new System.Drawing.Size(112, 32);
            this.trkSpeedDegree.TabIndex = 4;
            // 
            // trkSpeedPasses
            // 
            this.trkSpeedPasses.EditValue = null;
            this.trkSpeedPasses.Location = new System.Drawing.Point(128, 168);
            this.trkSpeedPasses.Name = "trkSpeedPasses";
            this.trkSpeedPasses.Properties.AutoSize = false;
            this.trkSpeedPasses.Properties.Maximum = 9;
            this.trkSpeedPasses.Size = new System.Drawing.Size(112, 32);
            this.trkSpeedPasses.TabIndex = 5;
            // 
            // lblSpeedDegree
            // 
            this.lblSpeedDegree.Location = new System.Drawing.Point(16, 144);
            this.lblSpeedDegree.Name = "lblSpeedDegree";
            this.lblSpeedDegree.Size = new System.Drawing.Size(4, 13);
            this.lblSpeedDegree.TabIndex = 2;
            this.lblSpeedDegree.Text = "-";
            // 
            // lblSpeedPasses
            // 
            this.lblSpeedPasses.Location = new System.Drawing.Point(16, 176);
            this.lblSpeedPasses.Name = "lblSpeedPasses";
            this.lblSpeedPasses.Size = new System.Drawing.Size(4, 13);
            this.lblSpeedPasses.TabIndex = 2;
            this.lblSpeedPasses.Text = "-";
            // 
            // txtZeroSpeed
            // 
            this.txtZeroSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZeroSpeed.EditValue = 0D;
            this.txtZeroSpeed.Location = new System.Drawing.Point(272, 176);
            this.txtZeroSpeed.Name = "txtZeroSpeed";
            this.txtZeroSpeed.Properties.EditFormat.FormatString = "{0:N1}";
            this.txtZeroSpeed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtZeroSpeed.Properties.FormatterType = TomShane.Velratec.FormatterType.Speed;
            this.txtZeroSpeed.Size = new System.Drawing.Size(80, 20);
            this.txtZeroSpeed.TabIndex = 6;
            // 
            // chkZerosCadence
            // 
            this.chkZerosCadence.Location = new System.Drawing.Point(16, 240);
            this.chkZerosCadence.Name = "chkZerosCadence";
            this.chkZerosCadence.Properties.Caption = "-";
            this.chkZerosCadence.Size = new System.Drawing.Size(160, 19);
            this.chkZerosCadence.TabIndex = 8;
            // 
            // chkZerosPower
            // 
            this.chkZerosPower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkZerosPower.Location = new System.Drawing.Point(192, 240);
            this.chkZerosPower.Name = "chkZerosPower";
            this.chkZerosPower.Properties.Caption = "-";
            this.chkZerosPower.Size = new System.Drawing.Size(160, 19);
            this.chkZerosPower.TabIndex = 9;
            // 
            // chkCalculateDistance
            // 
            this.chkCalculateDistance.Location = new System.Drawing.Point(16, 304);
            this.chkCalculateDistance.Name = "chkCalculateDistance";
            this.chkCalculateDistance.Properties.Caption = "-";
            this.chkCalculateDistance.Size = new System.Drawing.Size(80, 19);
            this.chkCalculateDistance.TabIndex = 11;
            // 
            // chkCalculateSpeed
            // 
            this.chkCalculateSpeed.Location = new System.Drawing.Point(104, 304);
            this.chkCalculateSpeed.Name = "chkCalculateSpeed";
            this.chkCalculateSpeed.Properties.Caption = "-";
            this.chkCalculateSpeed.Size = new System.Drawing.Size(80, 19);
            this.chkCalculateSpeed.TabIndex = 12;
            // 
            // chkCalculateGradient
            // 
            this.chkCalculateGradient.Location = new System.Drawing.Point(192, 304);
            this.chkCalculateGradient.Name = "chkCalculateGradient";
            this.chkCalculateGradient.Properties.Caption = "-";
            this.chkCalculateGradient.Size = new System.Drawing.Size(80, 19);
            this.chkCalculateGradient.TabIndex = 13;
            // 
            // chkCalculateEnergy
            // 
            this.chkCalculateEnergy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCalculateEnergy.Location = new System.Drawing.Point(280, 304);
            this.chkCalculateEnergy.Name = "chkCalculateEnergy";
            this.chkCalculateEnergy.Properties.Caption = "-";
            this.chkCalculateEnergy.Size = new System.Drawing.Size(72, 19);
            this.chkCalculateEnergy.TabIndex = 14;
            // 
            // txtElevationDegree
            // 
            this.txtElevationDegree.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.txtElevationDegree.Location = new System.Drawing.Point(240, 48);
            this.txtElevationDegree.Name = "txtElevationDegree";
            this.txtElevationDegree.Size = new System.Drawing.Size(14, 13);
            this.txtElevationDegree.TabIndex = 5;
            this.txtElevationDegree.Text = "(0)";
            // 
            // txtElevationPasses
            // 
            this.txtElevationPasses.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.txtElevationPasses.Location = new System.Drawing.Point(240, 80);
            this.txtElevationPasses.Name = "txtElevationPasses";
            this.txtElevationPasses.Size = new System.Drawing.Size(14, 13);
            this.txtElevationPasses.TabIndex = 5;
            this.txtElevationPasses.Text = "(0)";
            // 
            // txtSpeedDegree
            // 
            this.txtSpeedDegree.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.txtSpeedDegree.Location = new System.Drawing.Point(240, 144);
            this.txtSpeedDegree.Name = "txtSpeedDegree";
            this.txtSpeedDegree.Size = new System.Drawing.Size(14, 13);
            this.txtSpeedDegree.TabIndex = 5;
            this.txtSpeedDegree.Text = "(0)";
            // 
            // txtSpeedPasses
            // 
            this.txtSpeedPasses.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.txtSpeedPasses.Location = new System.Drawing.Point(240, 176);
            this.txtSpeedPasses.Name = "txtSpeedPasses";
            this.txtSpeedPasses.Size = new System.Drawing.Size(14, 13);
            this.txtSpeedPasses.TabIndex = 5;
            this.txtSpeedPasses.Text = "(0)";
            // 
            // OptionsProcessingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSpeedPasses);
            this.Controls.Add(this.txtSpeedDegree);
            this.Controls.Add(this.txtElevationPasses);
            this.Controls.Add(this.txtElevationDegree);
            this.Controls.Add(this.chkZerosPower);
            this.Controls.Add(this.chkCalculateEnergy);
            this.Controls.Add(this.chkCalculateGradient);
            this.Controls.Add(this.chkCalculateSpeed);
            this.Controls.Add(this.chkCalculateDistance);
            this.Controls.Add(this.chkZerosCadence);
            this.Controls.Add(this.txtZeroSpeed);
            this.Controls.Add(this.lblSpeedPasses);
            this.Controls.Add(this.lblElevationPasses);
            this.Controls.Add(this.lblZeroSpeed);
            this.Controls.Add(this.lblSpeedDegree);
            this.Controls.Add(this.lblElevationDegree);
            this.Controls.Add(this.trkSpeedPasses);
            this.Controls.Add(this.trkSpeedDegree);
            this.Controls.Add(this.trkElevationPasses);
            this.Controls.Add(this.trkElevationDegree);
            this.Controls.Add(this.grpCalculate);
            this.Controls.Add(this.grpZeros);
            this.Controls.Add(this.grpSpeed);
            this.Controls.Add(this.grpElevation);
            this.Name = "OptionsProcessingPage";
            this.Size = new System.Drawing.Size(368, 336);
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationDegree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationDegree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationPasses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkElevationPasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedDegree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedDegree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedPasses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeedPasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZeroSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZerosCadence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZerosPower.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateGradient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateEnergy.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
