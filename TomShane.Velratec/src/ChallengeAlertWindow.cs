/*
 * Shows an alert for a Challenge: the completed image when its State is Completed, the failed
 * image for any other state. The alert has one extra button that opens the challenges module. The
 * Challenge travels as the alert's tag, so OnButtonClick casts it back and navigates only when a
 * tag is present and the pressed button matches btnGrid by name.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Alerter;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class ChallengeAlertWindow : AlertWindow
    {
        AlertButton btnGrid;

        public ChallengeAlertWindow(Form owner) : base(owner) 
        {
            btnGrid = new AlertButton(global::TomShane.Velratec.Properties.Resources.AlertChallenges, AlertButtonStyle.Button);
            btnGrid.Hint = "Go to Challenges";

            AlertControl.Buttons.Add(btnGrid);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public void Show(string caption, string text, Challenge item)
        {
            // item is dereferenced here, so Show needs a non-null Challenge.
            Image image = item.State == ChallengeState.Completed ?
                global::TomShane.Velratec.Properties.Resources.ChallengeCompleted : global::TomShane.Velratec.Properties.Resources.ChallengeFailed;

            // The last argument is the alert's tag; it is what OnButtonClick reads back from
            // e.Info.Tag.
            AlertControl.Show(Owner, caption, text, null, image, item);
        }

        protected override void OnButtonClick(AlertButtonClickEventArgs e)
        {
            base.OnButtonClick(e);

            Challenge item = (Challenge)e.Info.Tag;

            if (item != null)
            {
                if (e.Button.Name == btnGrid.Name)
                {
                    Context.MainModule.View.ShowModule(typeof(ChallengesModule));
                }
            }
        }
    }
}
