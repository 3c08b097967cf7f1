/*
 * Base for popup alerts. It owns one DevExpress AlertControl, which the constructor configures as
 * a vertical slide-in with a pin button, HTML text and a fixed width of 360. Each alert closes by
 * itself after 10 seconds, and at most eight are shown at once. Button clicks are routed to the
 * overridable OnButtonClick. Subclasses reach the control and the owning form through the
 * protected properties, and disposing releases the control.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Alerter;

namespace TomShane.Velratec
{
    abstract class AlertWindow : Disposable
    {
        Form owner;
        protected virtual AlertControl AlertControl { get { return alert; } }
        protected virtual Form Owner { get { return owner; } }

        public AlertWindow(Form owner)
        {
            this.owner = owner;
            alert.AllowHotTrack = false;
            alert.ShowPinButton = true;
            alert.FormShowingEffect = AlertFormShowingEffect.SlideVertical;
            alert.AutoFormDelay = 10000;
            alert.AutoHeight = true;
            alert.AllowHtmlText = true;
            alert.AllowHotTrack = false;
            alert.FormMaxCount = 8;
            alert.GetDesiredAlertFormWidth += (sender, e) => { e.Width = 360; };
            alert.ButtonClick += ButtonClick;
        }

        protected override void Dispose(bool disposing)
        {
            // The control is nulled after disposal, so a repeated Dispose skips it.
            if (disposing && alert != null)
            {
                alert.Dispose();
                alert = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A field initializer runs before the constructor body, so the control already exists when
        /// the constructor configures it.
        /// </summary>
        DevExpress.XtraBars.Alerter.AlertControl alert = new DevExpress.XtraBars.Alerter.AlertControl();

        private void ButtonClick(object sender, AlertButtonClickEventArgs e)
        {
            OnButtonClick(e);
        }

        protected virtual void OnButtonClick(AlertButtonClickEventArgs e)
        {
        }
    }
}
