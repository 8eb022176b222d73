/*
 * Drives an indication icon from the interactor's load result and its timer's expiry.
 * Initialization subscribes to taps and expiry, hides the icon and starts a load. The load's
 * result sets the icon's visibility on the presenter's scheduler. Each expiry hides the icon and
 * loads again, so the icon follows the board that runs now. A tap disables the icon until the
 * board-opening command finishes.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Common.View;
using BRITEVEX.Viper;
using Monosyne;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Presenter
{
    /// <summary>
    /// A bingo indication (lobby icon, in-machine widget): shown while a board runs; a tap
    /// opens the board; when the board's time runs out the icon hides and the next board is looked for.
    /// </summary>
    public class BingoIndicationPresenter : PresenterBase
    {
        private readonly IBingoIndicationInteractor _interactor;
        private readonly IBingoIndicationView _indicationView;
        private readonly IViewContext _viewContext;
        private readonly IOpenBingoBoardCommand _openBingoBoardCommand;

        public BingoIndicationPresenter(IBingoIndicationInteractor interactor, IBingoIndicationView indicationView,
            IViewContext viewContext, IOpenBingoBoardCommand openBingoBoardCommand)
        {
            _interactor = interactor;
            _indicationView = indicationView;
            _viewContext = viewContext;
            _openBingoBoardCommand = openBingoBoardCommand;
        }

        protected override Task OnInitialize()
        {
            _indicationView.IconClicked += OnIconClicked;
            _interactor.BingoTimerExpired += OnBingoTimerExpired;
            // Hidden first, so the icon is not seen before a running board is known.
            ShowIndicationIcon(false);
            LoadBingoIndication();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _indicationView.IconClicked -= OnIconClicked;
            // Undoes both subscriptions made in OnInitialize, so a disposed presenter no longer
            // reacts to taps or to the timer.
            _interactor.BingoTimerExpired -= OnBingoTimerExpired;
        }

        /// <summary>
        /// Virtual, like the icon and expiry handlers below, so a subclass can change when and how
        /// loads happen.
        /// </summary>
        protected virtual void LoadBingoIndication()
        {
            // The empty handler swallows errors from the load, so a failed server call does not
            // fault the presenter. The continuation's result sets the icon's visibility on the
            // presenter's scheduler, and the token stops it after disposal.
            _interactor.LoadBingoIndication().Catch(ex => { }, false, DisposeToken, Scheduler)
                .Then(ShowIndicationIcon, DisposeToken, Scheduler);
        }

        protected virtual void ShowIndicationIcon(bool value) => _indicationView.ShowIcon(value);

        protected virtual void OnBingoTimerExpired()
        {
            ShowIndicationIcon(false);
            LoadBingoIndication();
        }

        private void OnIconClicked()
        {
            // Disabled so that repeated taps cannot start the command twice. It is enabled again
            // only when the command completes and the presenter is not yet disposed.
            _indicationView.EnableIcon(false);
            _openBingoBoardCommand.Execute(_viewContext, false)
                .Then(() => _indicationView.EnableIcon(true), DisposeToken, Scheduler);
        }
    }
}
