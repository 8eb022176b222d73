/*
 * Runs the minigame as a sequence of child presenters. Each state starts one, and when it finishes
 * a handler asks the interactor, and at the end the skin, which state comes next. The path is
 * Intro, Picks, then Shuffle or Complete. OutOfPicks can loop back to Picks, and Complete may be
 * followed by Reward before the FSM itself completes.
 */
using SF.Common;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Presenter;
using BRITEVEX.Viper.Extensions;
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.Game.Completion.Presenter;
using Monosyne;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    public class PuzzleMinigameFSM: FSMPresenter<bool>
    {
        private readonly IPuzzleMinigameView _view;
        private readonly IPuzzleMinigameInteractor _interactor;
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleMinigameFSM(IPuzzleMinigameView view, 
                                            IPuzzleMinigameInteractor interactor,
                                            IPuzzleGameSkin gameSkin)
        {
            _view = view;
            _interactor = interactor;
            _gameSkin = gameSkin;
        }

        /// <summary>
        /// Starts the chain and returns at once; the rest of the flow advances through the
        /// completion callbacks, not through this task.
        /// </summary>
        protected override Task OnInitialize()
        {
            SwitchState(PuzzleMinigameStates.Intro);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {            
        }

        /// <summary>
        /// Maps a state to its child presenter and to the handler that runs when that presenter
        /// finishes. Only Shuffle reads a result, a success flag; the others are awaited for
        /// completion only.
        /// </summary>
        private void OnMinigameStateChanged(PuzzleMinigameStates state)
        {
            switch (state)
            {
                case PuzzleMinigameStates.Intro:
                    SwitchState<PuzzleMinigameIntroPresenter, IPuzzleGameIntroView>(_view.Intro)
                        .Observe()
                        .Then(OnMinigameIntroCompleted, DisposeToken);
                    break;
                case PuzzleMinigameStates.Picks:
                    SwitchState<PuzzleMinigamePicksPresenter>()
                        .Observe()
                        .Then(OnMinigamePicksCompleted, DisposeToken);
                    break;
                case PuzzleMinigameStates.Shuffle:
                    SwitchState<PuzzleMinigameShufflePresenter>()
                        .ObserveWithResult()
                        .Then(OnMinigameShuffleCompleted, DisposeToken);
                    break;
                case PuzzleMinigameStates.OutOfPicks:
                    SwitchState<PuzzleGameOutOfPicksPresenter>()
                        .Observe()
                        .Then(OnMinigameOutOfPicksCompleted, DisposeToken);
                    break;
                case PuzzleMinigameStates.Complete:
                    SwitchState<PuzzleMinigameCompletePresenter>()
                        .Observe()
                        .Then(OnMinigameCompleteCompleted, DisposeToken);
                    break;
                case PuzzleMinigameStates.Reward:
                    SwitchState<PuzzleGameRewardPresenter>()
                        .Observe()
                        .Then(OnMinigameRewardCompleted, DisposeToken);
                    break;
            }            
        }

        private void OnMinigameIntroCompleted()
        {
            SwitchState(PuzzleMinigameStates.Picks);
        }

        private void OnMinigamePicksCompleted()
        {
            // Shuffle is entered only while purchases remain; otherwise the minigame goes directly
            // to the Complete state.
            if (_interactor.HasPurchases)
            {
                SwitchState(PuzzleMinigameStates.Shuffle);
            }
            else
            {
                SwitchState(PuzzleMinigameStates.Complete);
            }
        }

        private void OnMinigameShuffleCompleted(bool succeed)
        {
            // A failed shuffle ends the whole FSM with false, skipping the Complete and Reward
            // states.
            if(!succeed)
            {
                Complete(false);
                return;
            }
            // OutOfPicks needs both remaining purchases and prizes not yet picked; if either is
            // missing, the flow moves to Complete.
            if (_interactor.HasPurchases && _interactor.HasNonPickedPrizes)
            {
                SwitchState(PuzzleMinigameStates.OutOfPicks);
            }
            else
            {
                SwitchState(PuzzleMinigameStates.Complete);
            }
        }

        private void OnMinigameOutOfPicksCompleted()
        {
            // This is the only transition back into Picks, which closes the Picks, Shuffle,
            // OutOfPicks loop; with no picks left the flow goes to Complete.
            if (_interactor.HasPicks)
            {
                SwitchState(PuzzleMinigameStates.Picks);
            }
            else
            {
                SwitchState(PuzzleMinigameStates.Complete);
            }
        }

        private void OnMinigameCompleteCompleted()
        {
            // && binds tighter than ||, so the skin setting decides which flag counts: with
            // SupportDynamicBenefits true only HasReward matters, and with it false only HasCoins
            // does. Example: dynamic benefits on, HasReward false, HasCoins true, so Reward is
            // skipped and the FSM completes.
            if (_gameSkin.SupportDynamicBenefits && _interactor.HasReward || !_gameSkin.SupportDynamicBenefits && _interactor.HasCoins)
            {
                SwitchState(PuzzleMinigameStates.Reward);
            }
            else
            {
                Complete();
            }
        }

        private void OnMinigameRewardCompleted()
        {
            Complete();
        }

        /// <summary>
        /// Enum overload that dispatches through OnMinigameStateChanged.
        /// </summary>
        private void SwitchState(PuzzleMinigameStates state)
        {
            OnMinigameStateChanged(state);
        }
    }
}
