// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
// 002 imports these namespaces but uses none of their types; a namespace exists for `using` only
// when it holds a type, hence one internal placeholder each.
namespace DevExpress.XtraBars.Navigation { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraBars.Controls { internal class NamespacePlaceholder { } }
namespace DevExpress.XtraTabbedMdi { internal class NamespacePlaceholder { } }
