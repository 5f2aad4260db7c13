// Stand-ins for the namespaces of outside packages that the game's files name in `using` directives
// and take no type from: Prime31's plugins and P31RestKit, UniWeb's HTTP, the BeatDetection package,
// EZ GUI (whose types are global).
// A namespace reaches another assembly only through a type, hence one internal marker in each.
namespace Prime31 { internal static class NamespaceMarker { } }
namespace P31RestKit { internal static class NamespaceMarker { } }
namespace HTTP { internal static class NamespaceMarker { } }
namespace BeatDetection { internal static class NamespaceMarker { } }
namespace EZGUI { internal static class NamespaceMarker { } }
namespace EZGUI.Event { internal static class NamespaceMarker { } }
