/*
 * Document module that shows its records in a RecordsView, which it creates as its view, and
 * refreshes that view on most refresh requests.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace TomShane.Velratec
{
    internal class RecordsModule : DocumentModule
    {
        #region Constructors
        public RecordsModule()
            : base()
        {
            this.ImageIndex = 10;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Returns null if the base view is not a RecordsView. CreateView sets it to one.
        /// </summary>
        public new RecordsView View
        {
            get
            {
                return base.View as RecordsView;
            }
        }
        #endregion Properties

        #region Methods
        #region Base Overrides
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void CreateView()
        {
            base.View = new RecordsView();
        }

        public override void Refresh(RefreshReason reason)
        {
            base.Refresh(reason);
            // Children are refreshed first. This module's own view is then refreshed for every
            // reason except Presets and Zones.
            if (reason != RefreshReason.Presets && reason != RefreshReason.Zones)
            {
                this.View.RefreshView();
            }
        }
        #endregion Base Overrides
        #endregion Methods
    }
}
