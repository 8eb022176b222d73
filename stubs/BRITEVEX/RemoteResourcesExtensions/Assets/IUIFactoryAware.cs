// Stand-in written from the program's callers: BRITEVEX.RemoteResourcesExtensions.Assets.IUIFactoryAware is used here but not held by this program.

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public partial interface IUIFactoryAware
    {
    }
}
