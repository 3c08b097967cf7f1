/*
 * Shows a record alert with a fixed image and a single button that switches the main view to the
 * records module. The alert carries no tag, so the click handler needs no per-alert data.
 */
using TomShane.Velratec.Properties;
using DevExpress.XtraBars.Alerter;
using System.Windows.Forms;

namespace TomShane.Velratec {
    class RecordAlertWindow : AlertWindow {
        private AlertButton btnGrid;

        public RecordAlertWindow(Form owner)
            : base(owner) {
            btnGrid = new AlertButton(Resources.Records, AlertButtonStyle.Button);
            btnGrid.Hint = "Go to Records";
            AlertControl.Buttons.Add(btnGrid);
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        public void Show(string caption, string text) {
            var img = Resources.RecordsImage;
            AlertControl.Show(Owner, caption, text, null, img, null);
        }

        protected override void OnButtonClick(AlertButtonClickEventArgs e) {
            base.OnButtonClick(e);
            // Matching is by button Name, and any other button click is ignored.
            if (e.Button.Name == btnGrid.Name) {
                Context.MainModule.View.ShowModule(typeof(RecordsModule));
            }
        }
    }
}
