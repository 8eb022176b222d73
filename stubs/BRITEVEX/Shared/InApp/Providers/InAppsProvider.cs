// Stand-in written from the program's callers: BRITEVEX.Shared.InApp.Providers.InAppsProvider is used here but not held by this program.

namespace BRITEVEX.Shared.InApp.Providers
{
    public partial class InAppsProvider
    {
    }
}
