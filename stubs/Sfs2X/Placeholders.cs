// The game's scripts name these namespaces of the SmartFox client API in `using` lines but call
// nothing in them; one internal type each keeps the namespace in existence.
namespace Sfs2X.Util { internal static class Unused { } }
namespace Sfs2X.Logging { internal static class Unused { } }
namespace Sfs2X.Entities.Variables { internal static class Unused { } }
