// Stand-in written from the program's callers: BRITEVEX.RemoteResourcesExtensions.Assets.IOverlayFactoryAware is used here but not held by this program.

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public partial interface IOverlayFactoryAware
    {
        global::SF.Common.View.IUIFactory UIFactory { get; }
    }
}
