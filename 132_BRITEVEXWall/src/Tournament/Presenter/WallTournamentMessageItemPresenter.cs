/*
 * Drives one tournament card in a scrolling wall list. SetData stores the model, fills the logo
 * and texts from its asset dictionary, and then applies the state. Active shows the timer and
 * counts down to the end time. Ended hides the timer but still counts down to the expiration time.
 * Expired hides the timer and gives the button its expired look. The countdown timer's Expire
 * event reruns InitState and Tick refreshes the timer text, and these subscriptions and the view's
 * button subscription are removed when the view is disposed.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Model.Tournament.Model;
using BRITEVEX.Wall.Tournament.Constant;
using BRITEVEX.Wall.Tournament.UI;

namespace BRITEVEX.Wall.Tournament.Presenter
{
    public class WallTournamentMessageItemPresenter : PresenterBase<IWallTournamentMessageItem>, IDataView<WallTournamentMessageModel>, IScrollItem
    {
        private readonly CountDownTimer _countDownTimer;
        public event Action<WallTournamentMessageModel> OnButtonClicked = b => { };
        /// <summary>
        /// Starts as the Empty model, so a click before SetData still passes a non-null model.
        /// </summary>
        private WallTournamentMessageModel _model = WallTournamentMessageModel.Empty;

        public WallTournamentMessageItemPresenter(PresenterParameters parameters) : base(parameters)
        {
            _countDownTimer = new CountDownTimer();
            _countDownTimer.Expire += InitState;
            _countDownTimer.Tick += UpdateCountDownTimerText;

            View.ButtonClicked += ButtonHandler;
        }

        private void ButtonHandler()
        {
            OnButtonClicked(_model);
        }

        public void SetData(WallTournamentMessageModel model, int tag)
        {
            _model = model;
            InitTournamentLogo();
            InitCommonText();
            InitState();
        }

        private void InitTournamentLogo()
        {
            View.SetTournamentLogoUrl(_model.MessageAssetsModel.GetText(WallTournamentsAssetsConst.ClanTournamentIconImageUrl));
        }

        private void InitCommonText()
        {
            View.SetCommonHeadLine(_model.MessageAssetsModel.GetText(WallTournamentMessageAssetsConst.TournamentMessageHeadLine));
            View.SetCommonSubTitle(_model.MessageAssetsModel.GetText(WallTournamentMessageAssetsConst.TournamentMessageSubtitle));
            View.SetButtonName(_model.MessageAssetsModel.GetText(WallTournamentMessageAssetsConst.TournamentMessageButtonName));
        }

        private void InitState()
        {
            // A state outside these three cases leaves the view unchanged.
            switch (_model.State)
            {
                case Model.WallInteractiveItemState.Active:
                    InitActiveState();
                    break;
                case Model.WallInteractiveItemState.Ended:
                    InitEndedState();
                    break;
                case Model.WallInteractiveItemState.Expired:
                    InitExpireState();
                    break;
            }
        }

        private void InitActiveState()
        {
            View.ShowTimer();
            EnableButton();

            var tournamentEndDateTime = _model.TournamentEndTimestampMs.ToDateTime();
            _countDownTimer.ResetAndStart(tournamentEndDateTime);

            // The text is set right away from the remaining span instead of waiting for the first
            // Tick; for example, 90 minutes before the end the span passed on is 1:30:00.
            var diffTimeSpan = tournamentEndDateTime - DateTime.UtcNow;
            UpdateCountDownTimerText(diffTimeSpan);
        }

        private void InitEndedState()
        {
            EnableButton();
            View.HideTimer();

            // The timer keeps running in the Ended state so that its Expire event can rerun
            // InitState at the expiration time.
            var tournamentExpirationDateTime = _model.TournamentExpireTimestampMs.ToDateTime();
            _countDownTimer.ResetAndStart(tournamentExpirationDateTime);
        }

        /// <summary>
        /// Does not touch the enabled flag or the timer; only the button's visual state changes to
        /// expired.
        /// </summary>
        private void InitExpireState()
        {
            View.HideTimer();
            View.ShowButtonStateExpired();
        }

        private void EnableButton()
        {
            View.EnableButton = true;
            View.ShowButtonStateUp();
        }

        private void UpdateCountDownTimerText(TimeSpan timerSpan)
        {
            // Passes the span in ticks together with the view's plural resolver, which supplies
            // the day wording.
            View.SetTimerText(TimeFormatter.FormatTimeToEnd(timerSpan.Ticks, View.TimerToExpire));
        }

        public IReadOnlyList<GameComponent> Views => View.Views;
        public Size ItemSize => View.ViewItemSize;

        public void Dispose()
        {
            View.Dispose();
        }

        /// <summary>
        /// Unsubscribes before disposing the timer so that no Tick or Expire can reach a disposed
        /// view.
        /// </summary>
        protected override void OnViewDispose()
        {
            _countDownTimer.Expire -= InitState;
            _countDownTimer.Tick -= UpdateCountDownTimerText;
            _countDownTimer.Dispose();

            View.ButtonClicked -= ButtonHandler;
            base.OnViewDispose();
        }
    }
}
