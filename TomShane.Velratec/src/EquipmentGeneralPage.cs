/*
 * Shows one equipment item's name, image, state and running totals, and lets the user edit its
 * initial distance, hours and uses through data bindings. The constructor only stores the item.
 * OnSetupEditors subscribes to the item's Changed event, binds the three initial-value editors and
 * the state panel's check button, then fills the read-only labels. After that, ItemPropertyChanged
 * keeps the labels in step with the item. The helper methods read item without a null check, so
 * they rely on the guard in OnSetupEditors.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    partial class EquipmentGeneralPage : BasePage
    {
        private EquipmentItem item;

        /// <summary>
        /// Constructor
        /// </summary>
        public EquipmentGeneralPage(EquipmentItem item, UnitOfWork session)
            : base(session)
        {
            InitializeComponent();
            this.item = item;
            this.txtImage.BackColor = Color.White;
        }

        /// <summary>
        /// LocalizeStrings
        /// </summary>
        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            this.lblDistance.Text = Strings["Label.CurrentDistance", ":"];
            this.lblHours.Text = Strings["Label.CurrentHours", ":"];
            this.lblMonths.Text = Strings["Label.CurrentMonths", ":"];
            this.lblName.Text = Strings["Label.Name", ":"];
            this.lblUses.Text = Strings["Label.CurrentUses", ":"];
            this.lblInitDistance.Text = Strings["Label.InitDistance", ":"];
            this.lblInitHours.Text = Strings["Label.InitHours", ":"];
            this.lblInitUses.Text = Strings["Label.InitUses", ":"];
            this.pnlInitValues.Caption = Strings["Panel.InitValues"];
            this.txtImage.Properties.NullText = Strings["Text.NoImage"];
        }

        /// <summary>
        /// SetupEditor
        /// </summary>
        protected override void OnSetupEditors()
        {
            // setup item
            if (item != null)
            {
                // Subscribing before the bindings are added means edits made through the bound
                // editors raise Changed, which refreshes the derived labels.
                item.Changed += new ObjectChangeEventHandler( ItemPropertyChanged );
                this.txtImage.Image = item.Image;
                this.txtItemName.Text = item.Name;
                this.txtInitDistance.DataBindings.Add("EditValue", item, "InitDistance");
                this.txtInitHours.DataBindings.Add("EditValue", item, "InitHours");
                this.txtInitUses.DataBindings.Add("EditValue", item, "InitUses");
                UpdateCurrentValues();
                // OnPropertyChanged writes a toggle of the check button into Retired at once
                // rather than on validation, so the state caption can refresh as soon as it is
                // clicked.
                this.pnlState.CheckButton.DataBindings.Add("Checked", item, "Retired", false, DataSourceUpdateMode.OnPropertyChanged);
                UpdateStateCaption();
            }
        }

        private void UpdateCurrentValues()
        {
            this.txtDistance.Text = string.Format(new DistanceFormatter(true), "{0}", item.CurrentDistance);
            this.txtHours.Text = string.Format(new SimpleFormater(0, " " + Global.Strings["Format.Hours"]), "{0}", item.CurrentHours);
            this.txtMonths.Text = Helpers.GetMonthsAndDays(item.DatePurchased, item.DateRetired);
            this.txtUses.Text = string.Format(new SimpleFormater(0, " " + Global.Strings["Format.Uses"]), "{0}", item.CurrentUses);
        }

        private void UpdateStateCaption()
        {
            // Warning only decides the up image; the down image is set to red again on every call.
            if (item.Warning)
                this.pnlState.UpImage = Properties.Resources.StateYellow;
            else
                this.pnlState.UpImage = Properties.Resources.StateGreen;
            this.pnlState.DownImage = Properties.Resources.StateRed;
            // The placeholders are swapped on purpose: {1} is the localized panel title and {0}
            // the state's lookup value, so the caption reads as the title followed by the state in
            // parentheses.
            this.pnlState.Caption = string.Format("{1} ({0})", item.State.ToLookupValue(), Strings["Panel.State"]);
        }

        private void ItemPropertyChanged(object sender, ObjectChangeEventArgs e)
        {
            // Only these property names trigger a refresh, so a change to Name or Image after
            // setup does not update the shown name or picture.
            if (e.PropertyName == "Retired" || e.PropertyName == "State")
                UpdateStateCaption();
            else if (e.PropertyName == "InitDistance" || e.PropertyName == "InitHours" || e.PropertyName == "InitUses")
                UpdateCurrentValues();
        }
    }
}
