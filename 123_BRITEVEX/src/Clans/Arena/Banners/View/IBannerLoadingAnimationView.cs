/*
 * View contract exposing the node that holds the banner containers for the loading animation.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.View
{
    public interface IBannerLoadingAnimationView : IPresenterView
    {
        ContainerNode BannerContainersHolder { get; }
    }
}
