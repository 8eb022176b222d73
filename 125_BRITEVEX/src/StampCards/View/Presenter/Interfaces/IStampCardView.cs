/*
 * Stamp card view contract: raises touch events for the fade, stamp and info buttons carrying the
 * widget and touch event, and accepts timer, prize and amount text plus visibility toggles.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StampCards.View.Presenter.Interfaces
{
    public interface IStampCardView : IPresenterView
    {
        event Action<WidgetNode, AbstractTouchEvent> FadeTouchEvent;
        event Action<WidgetNode, AbstractTouchEvent> StampButtonTouchEvent;
        event Action<WidgetNode, AbstractTouchEvent> InfoButtonTouchEvent;

        void SetTimerText(string text);
        void SetTimerTextHidden(bool isHidden);
        void SetYourPrizeText(string text);

        string YourEstimatedPrizeText
        {
            get;
        }
        string YourPrizeStartFillingText
        {
            get;
        }
        string YourStampCardText
        {
            get;
        }
        ControlNode Content
        {
            get;
        }
        ContainerNode StampContainer
        {
            get;
        }

        void SetFadeHidden(bool isHidden);

        void SetExpireTextHidden(bool isHidden);

        void SetAmountText(string text);

        /// <summary>
        /// The stamp container is shown and hidden through two separate calls rather than one flag,
        /// unlike the Set...Hidden members.
        /// </summary>
        void ShowStampContainer();
        void HideStampContainer();

        /// <summary>
        /// ShowPaymentPageIntro is the one awaitable, cancellable member; the two layout calls
        /// below switch between mini-game layouts with and without gold.
        /// </summary>
        Task ShowPaymentPageIntro(CancellationToken token);

        void MiniGameLayout();
        void MiniGameNoGoldLayout();
    }
}
