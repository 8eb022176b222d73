/*
 * Sets up and runs the stamp card indication shown on the payment page. Each Setup method rejects
 * a null model or one the filler refuses, restarts the countdown timer and fills the stamps
 * through the filler. It then sets the timer visibility and either the prize texts or a mini-game
 * layout. UpdateTime writes the remaining time using plural day forms, and reaching zero raises
 * OnTimerExpired. Tapping the stamp button toggles an expanded stamp container; while expanded, a
 * tap on the fade collapses it. OnViewDispose detaches the touch handlers and the timer
 * subscription.
 */
namespace BRITEVEX.StampCards.View.Presenter
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Monosyne.Events;
    using Monosyne.Events.Filters;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;

    using SF.Common;
    using SF.Common.Utils;
    using SF.Common.View;

    using BRITEVEX.Localization.API.PluralText;
    using BRITEVEX.Shared.Utils;
    using BRITEVEX.StampCards.Api;
    using BRITEVEX.StampCards.Model;
    using BRITEVEX.StampCards.View.Presenter.Interfaces;
    using BRITEVEX.Presenters.Presenter;

    public class StampCardViewPresenter : PresenterBase<IStampCardView>, IUiTimerUpdaterView, IStampCardPaymentPageView
    {
        private readonly IStampCardsFiller _stampCardsFiller;
        private readonly UiTimerUpdater.Factory _uiTimerFactory;
        private readonly IPluralTextResolver _pluralDayTextResolver;
        private const string PluralDayTemplate = "plural_day_{0}";

        /// <summary>
        /// True while the stamp container is expanded; decides which way the next tap toggles.
        /// </summary>
        private bool _isExpanded;
        private UiTimerUpdater _uiTimer;

        public StampCardViewPresenter(PresenterParameters parameters, IStampCardsFiller stampCardsFiller, UiTimerUpdater.Factory uiTimerFactory, IPluralTextResolver textResolver) : base(parameters)
        {
            _stampCardsFiller = stampCardsFiller;
            _uiTimerFactory = uiTimerFactory;

            // Only tap events reach OnShowInfoTooltip; other touch events on the info button are
            // filtered out.
            View.InfoButtonTouchEvent += (WidgetNode w, AbstractTouchEvent e) => DelegateHelper.FilterEvent<TapEvent>(e, OnShowInfoTooltip);
            // Timer text and fade start hidden; SetupTimer later decides whether the timer is
            // shown.
            View.SetTimerTextHidden(true);
            View.SetFadeHidden(true);

            View.StampButtonTouchEvent += ToggleMoreInfoTouchFilter;

            _pluralDayTextResolver = textResolver.InitFromArt(ViewContainer, PluralDayTemplate);
        }

        public event Action OnShowInfoTooltip;
        public event Action OnTimerExpired;

        public ControlNode Content => View.Content;
        public bool IsLastStamp => _stampCardsFiller.IsLastStamp;

        public bool SetupIndication(StampCardModel cardModel)
        {
            if (!CanShowStamps(cardModel))
            {
                return false;
            }

            SetupTimer(cardModel);
            SetStamps(cardModel.MaxStampsQuantity, cardModel.StampTypes);

            // SetupTimer already showed or hid the timer for this flag; this repeats the same
            // choice after the stamps are filled.
            if (cardModel.WithoutExpiration)
            {
                HideTimer();
            }
            else
            {
                ShowTimer();
            }

            // A positive amount is shown as a number with the estimated-prize caption; zero or
            // less shows the card text and the start-filling caption instead.
            if (cardModel.PredictedBonusAmount > 0)
            {
                SetPredictedBonusAmount(cardModel.PredictedBonusAmount);
            }
            else
            {
                SetTextInsteadBonusAmount();
            }

            return true;
        }

        public bool SetupMiniGameIndication(StampCardModel cardModel)
        {
            if (!CanShowStamps(cardModel))
            {
                return false;
            }

            SetupTimer(cardModel);
            SetStamps(cardModel.MaxStampsQuantity, cardModel.StampTypes);

            // Unlike SetupIndication, the mini-game variant picks a whole layout rather than
            // setting captions.
            if (cardModel.PredictedBonusAmount > 0)
            {
                View.SetAmountText(cardModel.PredictedBonusAmount.ToCommaSeparatedString());
                View.MiniGameLayout();
            }
            else
            {
                View.MiniGameNoGoldLayout();
            }

            return true;
        }

        private bool CanShowStamps(StampCardModel cardModel)
        {
            // A null model fails here before the filler is asked.
            return cardModel != null && CanSetStamps(cardModel.MaxStampsQuantity);
        }

        private bool CanSetStamps(int maxStampsOnCard)
        {
            return _stampCardsFiller.CanBeFilled(maxStampsOnCard);
        }

        public void UpdateTime(TimeSpan newTime)
        {
            View.SetTimerText(TimeFormatter.FormatTimeToEnd(newTime.Ticks, _pluralDayTextResolver));
        }

        private void SetPredictedBonusAmount(double predictedBonusAmount)
        {
            View.SetAmountText(predictedBonusAmount.ToCommaSeparatedString());
            View.SetYourPrizeText(View.YourEstimatedPrizeText);
        }

        private void SetupTimer(StampCardModel cardModel)
        {
            // Detaches the previous timer's zero handler, so setting up again does not also raise
            // OnTimerExpired from the old timer.
            ClearTimerSubscription();

            if (cardModel.WithoutExpiration)
            {
                HideTimer();
                return;
            }

            ShowTimer();
            // The timer is driven by the content's frame pulse and reports to this presenter as
            // its view, with the card as its model.
            _uiTimer = _uiTimerFactory(1000
                        , View.Content.FramePulse).WithView(this).WithModel(cardModel);

            // The timer raises OnTimerExpired as it is when the time is up, so handlers added after
            // setup (the controller's, once the presenter is made) are called too.
            _uiTimer.OnZeroReached += RaiseTimerExpired;
            _uiTimer.Start();
        }
        
        private void SetTextInsteadBonusAmount()
        {
            View.SetAmountText(View.YourStampCardText);
            View.SetYourPrizeText(View.YourPrizeStartFillingText);
        }

        public void SetStamps(int maxStampsOnCard, StampType[] stampTypes)
        {
            _stampCardsFiller.FillWithStamps(maxStampsOnCard, stampTypes);
        }

        private void ShowTimer()
        {
            View.SetTimerTextHidden(false);
            View.SetExpireTextHidden(false);
        }

        private void HideTimer()
        {
            View.SetTimerTextHidden(true);
            View.SetExpireTextHidden(true);
        }

        protected override void OnViewDispose()
        {
            // The fade handler is attached only while expanded, but it is removed here either way.
            View.StampButtonTouchEvent -= ToggleMoreInfoTouchFilter;
            View.FadeTouchEvent -= ToggleMoreInfoTouchFilter;
            ClearTimerSubscription();
        }

        private void ToggleMoreInfoTouchFilter(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            // Every touch is accepted, but only taps toggle the container.
            touchEvent.Accept();
            DelegateHelper.FilterEvent<TapEvent>(touchEvent, OnMoreInfoClicked);
        }

        private void OnMoreInfoClicked()
        {
            // Collapsing detaches the fade handler so taps on the hidden fade no longer toggle;
            // expanding attaches it once, since it is only added when not expanded.
            if (_isExpanded)
            {
                View.FadeTouchEvent -= ToggleMoreInfoTouchFilter;
                View.HideStampContainer();
                _isExpanded = false;
                return;
            }
            View.FadeTouchEvent += ToggleMoreInfoTouchFilter;
            View.ShowStampContainer();
            _isExpanded = true;
        }

        private void ClearTimerSubscription()
        {
            if (_uiTimer != null)
            {
                _uiTimer.OnZeroReached -= RaiseTimerExpired;
            }
        }

        /// <summary>
        /// With no subscribers, expiry does nothing.
        /// </summary>
        private void RaiseTimerExpired() => OnTimerExpired?.Invoke();

        public void HighlightLastStamp() => _stampCardsFiller.HighlightLastStamp();

        public Task ShowPaymentPageIntro(CancellationToken token) => View.ShowPaymentPageIntro(token);
    }
}
