/*
 * Drives a challenge wall list item. SetData stores the model, fills the headline, subtitle and
 * button texts from the message assets, sets the timer and button look for the model's state, and
 * fills the logo fields from the challenge assets. A countdown timer owned by the presenter
 * updates the timer text on each tick and runs InitState again on expiry, so the item's look
 * follows the model's state as time passes. Button taps raise ChallengeButtonClicked with the
 * current model, and OnViewDispose unhooks every subscription and disposes the timer.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Localization.API;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Challenge.UI;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using Monosyne;
using Monosyne.Ext;
using Monosyne.MVC;

namespace BRITEVEX.Wall.Challenge.Presenter
{
    public class WallChallengeMessageItemPresenterBase<TModel, TView> :
        PresenterBase<TView>, IDataView<TModel>, IScrollItem
        where TModel : WallChallengeMessageModel
        where TView : class, IWallChallengeMessageItem
    {
        /// <summary>
        /// One timer serves every model this presenter is given; InitActiveState and InitEndedState
        /// restart it with a new target time.
        /// </summary>
        private readonly CountDownTimer _countDownTimer;

        /// <summary>
        /// Set by SetData and read by the text, state and button methods, so SetData must run
        /// before any of them.
        /// </summary>
        protected TModel _model;
        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check.
        /// </summary>
        public event Action<TModel> ChallengeButtonClicked = delegate { };

        public WallChallengeMessageItemPresenterBase(PresenterParameters parameters) : base(parameters)
        {
            _countDownTimer = new CountDownTimer();
            // Expire calls the virtual InitState, so a subclass override also handles expiry, and
            // the model's State is read again at that point.
            _countDownTimer.Expire += InitState;
            _countDownTimer.Tick += UpdateCountDownTimerText;

            View.ButtonClicked += ButtonHandler;
        }

        protected virtual void ButtonHandler()
        {
            ChallengeButtonClicked(_model);
        }

        /// <summary>
        /// InitState runs after the default texts, so the state-specific view changes apply on top
        /// of them.
        /// </summary>
        public virtual void SetData(TModel model, int tag)
        {
            _model = model;
            SetHeadline();
            SetSubtitle();
            SetButtonName();
            InitState();
            InitChallengeLogo();
        }

        private void SetHeadline()
        {
            View.SetHeadlineText(_model.MessageAssetsModel.GetText(
                "ChallengeMessageHeadLine"));
        }

        protected virtual void SetSubtitle()
        {
            View.SetSubtitleText(_model.MessageAssetsModel.GetText(
                "ChallengeMessageSubtitle"));
        }

        private void SetButtonName()
        {
            View.SetButtonNameText(_model.MessageAssetsModel.GetText(
                "ChallengeMessageButtonName"));
        }

        /// <summary>
        /// Any state not listed here, such as a processed one, stops the timer, hides it and disables
        /// the button, so a reused item drops the previous model's countdown.
        /// </summary>
        protected virtual void InitState()
        {
            switch (_model.State)
            {
                case WallInteractiveItemState.Active:
                    InitActiveState();
                    break;

                case WallInteractiveItemState.Ended:
                    InitEndedState();
                    break;

                case WallInteractiveItemState.Expired:
                    InitExpireState();
                    break;

                default:
                    _countDownTimer.Stop();
                    View.HideTimer();
                    View.EnableButton = false;
                    break;
            }
        }

        /// <summary>
        /// Counts down to the end timestamp and draws the first text at once, without waiting for
        /// the first Tick. Example: an end 90 minutes after UtcNow passes a 90-minute span to the
        /// formatter.
        /// </summary>
        private void InitActiveState()
        {
            View.ShowTimer();
            EnableButton();

            var endTime = _model.ChallengeEndTimestampMs.ToDateTime();
            _countDownTimer.ResetAndStart(endTime);
            var currentTime = endTime - DateTime.UtcNow;
            UpdateCountDownTimerText(currentTime);
        }

        /// <summary>
        /// An ended challenge keeps the button active but hides the timer; the timer still runs
        /// toward the expiration timestamp, and its Expire runs InitState again.
        /// </summary>
        private void InitEndedState()
        {
            EnableButton();
            View.HideTimer();

            var expireTime = _model.ChallengeExpireTimestampMs.ToDateTime();
            _countDownTimer.ResetAndStart(expireTime);
        }

        private void EnableButton()
        {
            View.EnableButton = true;
            View.ShowButtonStateUp();
        }

        private void InitExpireState()
        {
            View.HideTimer();
            View.ShowButtonStateExpired();
        }

        /// <summary>
        /// On every call, the plural resolver is set up again from the view's TimerToExpire node
        /// with the "plural_day_{0}" pattern, and the span is then formatted from its ticks.
        /// </summary>
        private void UpdateCountDownTimerText(TimeSpan timerSpan)
        {
            IPluralTextResolver textResolver = View.TimerTextResolver
                                                   .InitFromArt(View.TimerToExpire, "plural_day_{0}");
            View.SetTimerText(TimeFormatter.FormatTimeToEnd(timerSpan.Ticks, textResolver));
        }

        private string GetText(string assetName)
        {
            return _model.ChallengeAssetsModel.GetText(assetName);
        }

        private void InitChallengeLogo()
        {
            View.SetChallengeLogoUrl(
               GetText("ChallengeIcon"));
            View.SetChallengeIconTextOne(
                GetText("ChallengeArenaProgressIconLineOne"));
            View.SetChallengeIconTextTwo(
                GetText("ChallengeArenaProgressIconLineTwo"));
        }

        public void Dispose()
        {
            View.Dispose();
        }

        /// <summary>
        /// The timer handlers are unhooked and the timer disposed before the base teardown, so no
        /// late Tick or Expire reaches a disposed view.
        /// </summary>
        protected override void OnViewDispose()
        {
            _countDownTimer.Tick -= UpdateCountDownTimerText;
            _countDownTimer.Expire -= InitState;
            _countDownTimer.Dispose();

            View.ButtonClicked -= ButtonHandler;

            base.OnViewDispose();
        }

        /// <summary>
        /// Views and ItemSize pass the view's components and size through for the scroll list.
        /// </summary>
        public IReadOnlyList<Monosyne.Components.GameComponent> Views
        {
            get { return View.Views; }
        }

        public Size ItemSize
        {
            get { return View.ViewItemSize; }
        }
    }
}
