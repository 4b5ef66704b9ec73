// Stand-in for DOTween (DG.Tweening): the inner namespaces that scripts name in using lines.
// Nothing in them is used; a namespace exists in an assembly only through a type, hence the markers.

namespace DG.Tweening.Core { internal static class NamespaceMarker { } }
namespace DG.Tweening.Core.Easing { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Options { internal static class NamespaceMarker { } }
