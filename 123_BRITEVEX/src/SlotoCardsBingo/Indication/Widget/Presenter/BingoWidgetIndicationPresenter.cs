/*
 * Drives the bingo indication shown as a widget: it loads whether an indication exists, shows or
 * hides the widget from that result, and delays the base timer-expiry handling. The board-id
 * subscription is made in OnInitialize before the base initialization runs, and it is removed in
 * OnDispose before the base disposal. As a result, the tooltip reacts to board changes only while
 * the presenter is alive.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Presenter;
using BRITEVEX.SlotoCardsBingo.Indication.Common.View;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.View;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter
{
    public class BingoWidgetIndicationPresenter : BingoIndicationPresenter
    {
        /// <summary>
        /// Within this class, _widget receives the show and hide calls, and _indicationView is used
        /// only for the tooltip.
        /// </summary>
        private readonly IVisibleWidget _widget;
        private readonly IBingoIndicationView _indicationView;
        private readonly IDelayWrapper _delayWrapper; 
        private readonly IBingoWidgetIndicationInteractor _widgetInteractor;

        public BingoWidgetIndicationPresenter(IBingoWidgetIndicationInteractor interactor,
            IBingoIndicationView indicationView,
            IViewContext viewContext,
            IOpenBingoBoardCommand openBingoBoardCommand,
            IVisibleWidget widget, 
            IDelayWrapper delayWrapper) : base(interactor, indicationView, viewContext, openBingoBoardCommand)
        {
            _widget = widget;
            _indicationView = indicationView;
            _delayWrapper = delayWrapper;
            // The same interactor goes to the base as its interactor and is also kept here under
            // its widget interface, for the load call and the board-id event.
            _widgetInteractor = interactor;
        }

        protected override Task OnInitialize()
        {
            Subscribe();
            return base.OnInitialize();
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            base.OnDispose();
        }

        protected override void LoadBingoIndication()
        {
            // A true result shows the widget; false hides it and calls Complete, which ends the
            // indication. A failed load goes to an empty Catch handler.
            _widgetInteractor.LoadBingoIndication().Catch(ex => {}, false, DisposeToken, Scheduler)
                .Then(r =>
                {
                    if (r)
                    {
                        ShowIndicationIcon(true);
                    }
                    else
                    {
                        ShowIndicationIcon(false);
                        Complete();
                    }
                }, DisposeToken, Scheduler);
        }

        /// <summary>
        /// Routes the icon display to the widget's ShowWidget and HideWidget.
        /// </summary>
        protected override void ShowIndicationIcon(bool value)
        {
            if (value == true)
            {
                _widget.ShowWidget();
            }
            else
            {
                _widget.HideWidget();
            }
        }

        protected override void OnBingoTimerExpired()
        {
            // Waits BingoWidgetConstants.BingoTimerExpireDelay before running the base expiry, so
            // the base expiry steps run only after that delay.
            _delayWrapper.Delay(BingoWidgetConstants.BingoTimerExpireDelay).Then(base.OnBingoTimerExpired,
            DisposeToken,Scheduler);
        }

        private void Subscribe()
        {
            _widgetInteractor.BingoBoardIdChanged += OnBoardIdChanged;
            
        }

        private void Unsubscribe()
        {
            _widgetInteractor.BingoBoardIdChanged -= OnBoardIdChanged;
        }

        private void OnBoardIdChanged()
        {
            // Every board-id change asks the view to show its tooltip.
            _indicationView.ShowTooltip();
        }
    }
}
