/*
 * Shows or hides the banner loading animation.
 */
namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public interface IBannerLoadingAnimationPresenter
    {
        void Show();
        void Hide();
    }
}
