// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
namespace DevExpress.XtraCharts.Native { internal class NativeMarker { } }
namespace DevExpress.XtraCharts.Printing { internal class PrintingMarker { } }
namespace DevExpress.XtraCharts.Designer { internal class DesignerMarker { } }
namespace DevExpress.XtraCharts.Designer.Native { internal class DesignerNativeMarker { } }
namespace DevExpress.XtraScheduler { internal class SchedulerMarker { } }
namespace DevExpress.XtraScheduler.Native { internal class SchedulerNativeMarker { } }
namespace DevExpress.XtraScheduler.Outlook { internal class SchedulerOutlookMarker { } }
