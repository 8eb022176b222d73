/*
 * Presents the lobby bingo icon on top of the shared indication presenter. It logs analytics when
 * the icon is clicked and turns each interactor timer tick into countdown text on the view. Day
 * words come from plural text nodes stored in the view's timer container.
 */
using System;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Presenter;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.View;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.Presenter
{
    public class BingoLobbyIndicationPresenter : BingoIndicationPresenter
    {
        private readonly IBingoIndicationInteractor _interactor;
        private readonly IBingoLobbyIndicationView _indicationView;
        private readonly IBingoAnalytics _analytics;
        private readonly IPluralTextResolver _pluralDayTextResolver;

        /// <summary>
        /// Filled by the plural category, which matches the view's child node ids such as
        /// plural_day_one and plural_day_other.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";

        public BingoLobbyIndicationPresenter(IBingoIndicationInteractor interactor,
            IBingoLobbyIndicationView indicationView,
            IViewContext viewContext,
            IOpenBingoBoardCommand openBingoBoardCommand,
            IBingoAnalytics analytics,
            IPluralTextResolver textResolver)

            : base(interactor, indicationView, viewContext, openBingoBoardCommand)
        {
            _interactor = interactor;
            _indicationView = indicationView;
            _analytics = analytics;
            // The resolver reads its day wording from the timer container, so the view must expose
            // that container before construction.
            _pluralDayTextResolver = textResolver.InitFromArt(_indicationView.TimerContainer, PluralDayTemplate);
        }

        protected override Task OnInitialize()
        {
            _indicationView.IconClicked += OnIndicationViewIconClicked;

            // The click handler is attached before the base setup runs, and the tick handler only
            // after the base task has been started.
            var task = base.OnInitialize();

            _interactor.BingoTimerTick += OnBingoTimerTick;

            return task;
        }

        protected override void OnDispose()
        {
            _indicationView.IconClicked -= OnIndicationViewIconClicked;
            // The view is detached here and again in its own deinitialize, so a detach call may
            // find the node already unparented.
            _indicationView.Detach();

            base.OnDispose();

            // Unhooking the tick last lets ticks raised during base disposal still update the
            // view.
            _interactor.BingoTimerTick -= OnBingoTimerTick;
        }

        private void OnIndicationViewIconClicked()
        {
            _analytics.LogBingoOpenedEvent(BingoOpenSourceType.LobbyIndication);
        }

        private void OnBingoTimerTick(TimeSpan timeLeft)
        {
            // A negative remaining time leaves the last shown text in place instead of formatting
            // it.
            if (timeLeft.Ticks < 0)
            {
                return;
            }

            _indicationView.SetTimeLeft(TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, _pluralDayTextResolver));
        }
    }
}
