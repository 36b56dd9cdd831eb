// Stand-in for the in-house GARSAREL framework: namespaces the app imports without using a member of them.
namespace GARSAREL.Framework.Util { internal static class Marcador { } }
namespace GARSAREL.Framework.Util.Util.Date { internal static class Marcador { } }
namespace GARSAREL.Framework.XamarinSqLite { internal static class Marcador { } }
namespace GARSAREL.Framework.XamarinSQLite.Models { internal static class Marcador { } }
namespace GARSAREL.Framework.Base.Contract.Modelos { internal static class Marcador { } }
