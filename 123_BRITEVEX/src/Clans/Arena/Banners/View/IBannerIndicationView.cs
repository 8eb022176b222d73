/*
 * View contract for banner indicators, one widget each, which are shown or hidden by their index
 * into BannerIndication.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Clans.Arena.Banners.View
{
    public interface IBannerIndicationView : IPresenterView
    {
        WidgetNode[] BannerIndication { get; }

        void ShowIndicator(int index);
        void HideIndicator(int index);
    }
}
