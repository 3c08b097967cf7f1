/*
 * Extends the document module contract with a list of activities, a current activity and a track
 * selection that callers can set. It also adds per-activity add, remove and colour operations.
 */
using System.Collections.Generic;

namespace TomShane.Velratec
{
    using System.Windows.Forms;
	using DevExpress.XtraBars.Docking2010.Views;

    interface IActivityDocumentModule : IDocumentModule
    {
		 List<Model.Activity> Activities { get; }

        TrackSelection Selection { get; set; }

        Model.Activity CurrentActivity { get; }

        bool AllowSingleActivity { get; }

        void AddActivity(Model.Activity activity);
        void RemoveActivity(Model.Activity activity);
        void SetActivityColor(Model.Activity activity);
    }
}
