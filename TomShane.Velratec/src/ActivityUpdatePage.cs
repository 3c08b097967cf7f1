/*
 * A Windows Forms options page built on OptionsProcessingPage. It loads its localized strings and
 * lays out its trackbars, checkboxes and text fields, but sets up no editors of its own.
 */
namespace TomShane.Velratec {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ActivityUpdatePage : OptionsProcessingPage {
        private IContainer components;

        public ActivityUpdatePage() {
            InitializeComponent();
        }

        protected override void OnLocalizeStrings() {
            // The strings are keyed by OptionsView's name rather than this page's. They are
            // assigned before the base call runs.
            this.Strings = new Localization(typeof(OptionsView).Name);
            base.OnLocalizeStrings();
        }

        protected override void OnSetupEditors() {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The BeginInit/EndInit pairs and SuspendLayout hold back property application and layout
        /// until every setting below has been made.
        /// </summary>
        private void InitializeComponent() {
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
            // trkElevationPasses
            // 
            this.trkElevationPasses.TabIndex = 2;
            // 
            // trkSpeedPasses
            // 
            this.trkSpeedPasses.TabIndex = 2;
            // 
            // txtZeroSpeed.Properties
            // 
            this.txtZeroSpeed.Properties.EditFormat.FormatString = "{0:N1}";
            this.txtZeroSpeed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // 
            // chkZerosCadence
            // 
            this.chkZerosCadence.TabIndex = 1;
            // 
            // chkZerosPower
            // 
            this.chkZerosPower.TabIndex = 2;
            // 
            // chkCalculateDistance
            // 
            this.chkCalculateDistance.TabIndex = 3;
            // 
            // chkCalculateGradient
            // 
            this.chkCalculateGradient.TabIndex = 5;
            // 
            // chkCalculateEnergy
            // 
            this.chkCalculateEnergy.TabIndex = 6;
            // 
            // txtElevationDegree.Appearance
            // 
            this.txtElevationDegree.Appearance.ForeColor = System.Drawing.Color.Silver;
            // 
            // txtElevationPasses.Appearance
            // 
            this.txtElevationPasses.Appearance.ForeColor = System.Drawing.Color.Silver;
            // 
            // txtSpeedDegree.Appearance
            // 
            this.txtSpeedDegree.Appearance.ForeColor = System.Drawing.Color.Silver;
            // 
            // txtSpeedPasses.Appearance
            // 
            this.txtSpeedPasses.Appearance.ForeColor = System.Drawing.Color.Silver;
            // 
            // ActivityUpdatePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ActivityUpdatePage";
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
