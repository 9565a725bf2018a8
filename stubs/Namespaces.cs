// Namespaces that the scripts import without using any of their types: an empty marker each, so
// that the imports resolve.
namespace UnityEngine.Events { internal static class Imported { } }
namespace UnityEngine.EventSystems { internal static class Imported { } }
namespace UnityEngine.UI.Extensions { internal static class Imported { } }
namespace UnityEngine.UI.Extensions.Examples { internal static class Imported { } }
