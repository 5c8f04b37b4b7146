// The using lines of MediaExtractorUtils.cs name these Mono.Android namespaces; nothing in them is
// called, so each holds only a placeholder.
namespace Android.Views { internal static class Placeholder {} }
namespace Android.Widget { internal static class Placeholder {} }
namespace Android.OS { internal static class Placeholder {} }
namespace Android.Util { internal static class Placeholder {} }
namespace Android.Net { internal static class Placeholder {} }
