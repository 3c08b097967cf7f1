// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
// 002 imports these namespaces but uses none of their types (no SchedulerControl either); a namespace
// exists for `using` only when it holds a type, hence one internal placeholder each.
namespace DevExpress.XtraCharts.Native { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraCharts.Printing { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraCharts.Designer { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraCharts.Designer.Native { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraScheduler { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraScheduler.Native { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraScheduler.Outlook { internal class NamespacePlaceholder { } }
