// Stand-in for the unavailable framework: namespaces the library imports but takes nothing from
// hold one marker type each, so that their using directives compile.
namespace Cognex.Telvaren.Common { internal static class NamespaceMarker { } }
namespace Cognex.Telvaren.Messaging { internal static class NamespaceMarker { } }
namespace Cognex.Telvaren.Services { internal static class NamespaceMarker { } }
namespace Cognex.Telvaren.Controls.Drawing { internal static class NamespaceMarker { } }
namespace Cognex.Telvaren.Data.Implementation { internal static class NamespaceMarker { } }
namespace Cognex.Telvaren.View.Design { internal static class NamespaceMarker { } }
