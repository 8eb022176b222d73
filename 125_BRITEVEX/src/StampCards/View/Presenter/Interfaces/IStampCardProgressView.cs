/*
 * Progress view contract: an animation container, awaitable show, hide and last-stamp panel
 * transitions, plus a last-stamp animation call that returns nothing to await.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StampCards.View.Presenter.Interfaces
{
    public interface IStampCardProgressView : IPresenterView
    {
        ControlNode AnimationContainer
        {
            get;
        }

        Task ShowStampPanel();
        Task HideStampPanel();
        Task ShowLastStampPanel();

        void ShowLastStampAnimation();
    }
}
