/*
 * Hosts the equipment view as a document module and reloads that view's data on every refresh
 * except one caused by splits.
 */
using DevExpress.XtraCharts;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class EquipmentModule : DocumentModule
    {
        public EquipmentView View 
        {
            get { return base.View as EquipmentView; }
        }

        public EquipmentModule()
        {
            ImageIndex = 5;
        }

        protected override void CreateView()
        {
            base.View = new EquipmentView();
        }

        public override void Refresh(RefreshReason reason)
        {
            // A Splits refresh skips reloading the view's data, but the base class still receives
            // every reason.
            if (reason != RefreshReason.Splits)
            {
                View.RefreshData();
            }
            base.Refresh(reason);
        }
    }
}
