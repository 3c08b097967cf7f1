/*
 * Shows an equipment alert with three buttons and turns button clicks into actions on the
 * equipment item the alert was raised for. Show scales the item's picture, or falls back to a
 * warning icon, and hands the item to the alert as its tag. OnButtonClick reads that tag back: the
 * first button opens the item editor, the second opens its checks, and the third switches the main
 * view to the equipment module.
 */
using TomShane.Velratec.Model;
using TomShane.Velratec.Properties;
using System.Drawing;
using DevExpress.XtraBars.Alerter;
using System.Windows.Forms;

namespace TomShane.Velratec {
    class EquipmentAlertWindow : AlertWindow {
        private AlertButton btnEdit;
        private AlertButton btnCheck;
        private AlertButton btnGrid;

        public EquipmentAlertWindow(Form owner)
            : base(owner) {
            btnEdit = new AlertButton(Resources.AlertItem, AlertButtonStyle.Button);
            btnCheck = new AlertButton(Resources.AlertChecks, AlertButtonStyle.Button);
            btnGrid = new AlertButton(Resources.AlertEquipment, AlertButtonStyle.Button);
            AlertControl.Buttons.Add(btnEdit);
            AlertControl.Buttons.Add(btnCheck);
            AlertControl.Buttons.Add(btnGrid);
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// item must not be null, because its Image is read before anything else.
        /// </summary>
        public void Show(string caption, string text, EquipmentItem item) {
            Image img = null;
            if (item.Image != null) {
                // The scale factor makes the width exactly 64 pixels while keeping the aspect
                // ratio. For example, a 128x96 picture gives r = 0.5 and a 64x48 result.
                double r = 64d / item.Image.Width;
                img = Helpers.ResizeImage(item.Image, (int)(item.Image.Width * r), (int)(item.Image.Height * r), true);
            } else {
                img = Resources.Warning;
            }
            // Passing item as the tag is what lets OnButtonClick find the item again later.
            AlertControl.Show(Owner, caption, text, null, img, item);
        }

        protected override void OnButtonClick(AlertButtonClickEventArgs e) {
            base.OnButtonClick(e);
            // A null tag skips every action.
            EquipmentItem item = (EquipmentItem)e.Info.Tag;
            if (item != null) {
                // Buttons are matched by Name rather than by reference.
                if (e.Button.Name == btnEdit.Name) {
                    // The using block disposes the modal dialog once ShowDialog returns.
                    using (EquipmentItemView dlg = new EquipmentItemView(item)) {
                        dlg.ShowDialog(Owner);
                    }
                } else if (e.Button.Name == btnCheck.Name) {
                    using (EquipmentChecksView dlg = new EquipmentChecksView(item)) {
                        dlg.ShowDialog(Owner);
                    }
                } else if (e.Button.Name == btnGrid.Name) {
                    Context.MainModule.View.ShowModule(typeof(EquipmentModule));
                }
            }
        }
    }
}
