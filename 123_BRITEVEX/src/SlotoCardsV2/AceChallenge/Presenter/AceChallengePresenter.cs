/*
 * Drives the ace challenge progress screen through one chain of async steps. It loads assets, then
 * view data. It fetches the spin balance only on a new milestone, then the background and holder
 * images. Next it shows the view and animates the progress bar, then the spin counter. Each step
 * stores what later steps read in fields (_viewData, _spinBalance), so the steps must run in this
 * order. The presenter ends with Closed, OpenAceGame or None through button handlers, view closure
 * or errors. When it is disposed, it closes the view and credits any milestone coin reward to the
 * balance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne;
using SF.Common;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SlotoCardsV2.AceChallenge.Builder;
using BRITEVEX.SlotoCardsV2.AceChallenge.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.View;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.Viper;
using XLog;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Presenter
{
    public class AceChallengePresenter : PresenterBase<AceChallengeShowResult>
    {
        private static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger("AceChallengePresenter");

        private readonly CardsReceivedEventArgs _eventArgs;
        private readonly SF.Common.UI.IViewContext _viewContext;
        private readonly IAceChallengeProgressView _view;
        private readonly IAceProgressInteractor _interactor;
        private readonly IBalance _balance;
        private readonly Monosyne.Game _game;
        private readonly AceSpinIndicationAnimator _spinIndicationAnimator;
        /// <summary>
        /// May be null; CurrentAlbumId then falls back to the event args.
        /// </summary>
        private readonly Parameters _parameters;

        /// <summary>
        /// Used both as the animator's duration and as the Task.Delay in milliseconds, so the wait
        /// after the bar animation matches its length.
        /// </summary>
        private const float AnimTime = 1500;

        public class Parameters
        {
            public Parameters(int albumId)
            {
                AlbumId = albumId;
            }

            public int AlbumId { get; }
        }

        public AceChallengePresenter(CardsReceivedEventArgs eventArgs,
            SF.Common.UI.IViewContext viewContext,
            IAceChallengeProgressView view,
            IAceProgressInteractor interactor,
            IBalance balance,
            Monosyne.Game game,
            AceSpinIndicationAnimator spinIndicationAnimator,
            Parameters parameters = null)
        {
            _eventArgs = eventArgs;
            _viewContext = viewContext;
            _view = view;
            _interactor = interactor;
            _balance = balance;
            _game = game;
            _spinIndicationAnimator = spinIndicationAnimator;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // Each Then hands the previous step's result to the next one; any thrown exception
            // goes to OnException, and DisposeToken stops the chain once the presenter is
            // disposed.
            Observable.FromAsync(LoadAssets)
                .Then(LoadViewData, DisposeToken)
                .Then(GetSpinBalanceIfNeeded, DisposeToken)
                .Then(LoadBackgroundAsset, DisposeToken)
                .Then(LoadSpinHolder, DisposeToken)
                .Then(SetupView, DisposeToken)
                .Then(AnimateProgress, DisposeToken)
                .Then(_ => AnimateSpinIndication(), DisposeToken)
                .Catch(OnException, DisposeToken);

            // Returns immediately; the chain keeps running and the presenter finishes later
            // through Complete.
            return CompletedTask;
        }

        /// <summary>
        /// The explicit album id wins; without parameters, the first affected album is used, so
        /// AffectedAlbums must then be non-empty.
        /// </summary>
        private int CurrentAlbumId => _parameters?.AlbumId ?? _eventArgs.AffectedAlbums[0];
        
        private Task<bool> LoadAssets()
        {
            return _interactor.LoadAssets();
        }

        private Task<AceProgressViewData> LoadViewData(bool assetsLoaded)
        {
            // Failed asset loading ends the presenter with None and passes null down the chain.
            if (!assetsLoaded)
            {
                Complete(AceChallengeShowResult.None);
                return Task.FromResult((AceProgressViewData)null);
            }

            return _interactor.GetProgressViewData(_eventArgs);
        }

        private Task<int> GetSpinBalanceIfNeeded(AceProgressViewData viewData)
        {
            if (viewData == null)
            {
                Complete(AceChallengeShowResult.None);
                return Task.FromResult(0);
            }

            // Later steps (SetupView, AnimateProgress, AnimateSpinIndication, OnDispose) read the
            // view data from this field rather than from their arguments.
            _viewData = viewData;

            // The spin balance is only needed to animate spins for a new milestone, so otherwise 0
            // is passed on without a request.
            if (!viewData.ReachedNewMilestone)
            {
                return Task.FromResult(0);
            }

            return _interactor.GetSpinBalance(CurrentAlbumId);
        }

        private int _spinBalance = 0;
        private Task<System.IO.Stream> LoadBackgroundAsset(int balance)
        {
            // Kept as the starting value for the spin indication animation.
            _spinBalance = balance;
            return _interactor.GetBackground(CurrentAlbumId);
        }

        private Task<System.IO.Stream> LoadSpinHolder(System.IO.Stream bg)
        {
            // A missing background stream leaves the view's default background in place.
            if (bg != null)
            {
                var backgroundNode = new ImageStreamNode(_game);
                backgroundNode.SetStream(bg);
                _view.SetBackground(backgroundNode);
            }

            return _interactor.GetSpinHolder(CurrentAlbumId);
        }

        private async Task<Monosyne.Unit> SetupView(System.IO.Stream holder)
        {
            if (holder != null)
            {
                var holderNode = new ImageStreamNode(_game);
                holderNode.SetStream(holder);
                _view.SetHolder(holderNode);
            }
            
            // Shows the counts as text, for example 7 of 20 cards as "7/20".
            _view.UpdateCardsInfo($"{_viewData.CurrentProgress}/{_viewData.TotalCards}");

            _view.UpdateMilestoneData(_viewData.RewardModels.ToList());
            
            // Keep playing is offered only when no new milestone was reached.
            _view.SetKeepPlaying(!_viewData.ReachedNewMilestone);

            if (_interactor.WithMementos(CurrentAlbumId))
            {
                _view.ShowMementosText();
            }
            else
            {
                // Without mementos, the recompletion badge shows only after at least one
                // completion. The flag passed with the count text is true only for exactly one
                // completion.
                _view.SetRecompletionEnabled(_viewData.CompletionCount > 0);
                _view.SetRecompletionState(_viewData.CompletionCount.ToString(), _viewData.CompletionCount == 1);
            }
            
            // When the view's show sequence finishes, for example because it was closed, the
            // presenter completes with Closed. The chain goes on without waiting for that.
            _viewContext.Show(_view, DisposeToken).Then(_ =>
            {
                Complete(AceChallengeShowResult.Closed);
            }, DisposeToken);

            // Gives the view 0.7 seconds before the progress animation starts.
            await Task.Delay(TimeSpan.FromSeconds(0.7f));

            return Monosyne.Unit.Nothing;
        }

        private AceProgressViewData _viewData;
        private async Task<Monosyne.Unit> AnimateProgress()
        {
            // Indicators first show the old progress, so the animation visibly moves them to the
            // new state.
            UpdateMilestoneIndication(_viewData.PreviousProgress);

            var previousPercent = AceProgressUtils.CalculateProgress(_viewData.PreviousProgress, _viewData);
            var currentPercent = AceProgressUtils.CalculateProgress(_viewData.CurrentProgress, _viewData);

            var progressAnimator = new Monosyne.Ext.Utils.ProgressAnimator(_game.FramePulse, _viewData.PreviousProgress,
                value => { _view.UpdateProgress((float) value); }, null, null, false);

            // Animates the bar between the two percentages from AceProgressUtils, pushing each
            // value to the view.
            progressAnimator.Animate(previousPercent, currentPercent, AnimTime);

            _view.PlayEffect();
            await Task.Delay(TimeSpan.FromMilliseconds(AnimTime));

            // The presenter may have completed during the delay, for example when the view closed,
            // so the view is not touched further.
            if (Completed)
            {
                return Monosyne.Unit.Nothing;
            }

            _view.StopEffect();

            UpdateMilestoneIndication(_viewData.CurrentProgress);

            // Buttons are hooked up only after the animation, so clicks during it have no effect.
            Subscribe();
            return Monosyne.Unit.Nothing;
        }

        private async Task<Monosyne.Unit> AnimateSpinIndication()
        {
            // Spins are animated only on a new milestone; the milestone looked up for the current
            // count supplies the target spin amount.
            if (_viewData.ReachedNewMilestone)
            {
                var milestone = AceProgressUtils.Milestone(_viewData.RewardModels, _viewData.CurrentProgress);

                await _view.SetVisible(true, DisposeToken);
                
                if (Completed)
                {
                    return Monosyne.Unit.Nothing;
                } 

                // Counts from the fetched spin balance toward the milestone's Spins, passing 1000f
                // as the time.
                _spinIndicationAnimator.Animate(_view, _spinBalance, milestone.Spins, 1000f, DisposeToken);
            }

            return Monosyne.Unit.Nothing;
        }

        private void Subscribe()
        {
            _view.OpenMachineClicked += OpenMachine;
            _view.KeepPlayingClicked += KeepPlaying;
        }

        private void Unsubscribe()
        {
            _view.OpenMachineClicked -= OpenMachine;
            _view.KeepPlayingClicked -= KeepPlaying;
        }

        private void KeepPlaying()
        {
            Complete(AceChallengeShowResult.Closed);
        }

        private void OpenMachine()
        {
            Complete(AceChallengeShowResult.OpenAceGame);
        }

        private void UpdateMilestoneIndication(double value)
        {
            // Each indicator is filled when its Cards threshold is at most the value. With
            // thresholds 3, 6 and 9 and a value of 5, only index 0 is filled. States come from the
            // index returned by MilestoneNumber: lower indices get SemiActive, that index gets
            // Active only on a new milestone, and higher ones get NotActive.
            var milestoneList = _viewData.RewardModels.ToList();
            var milestoneNumber = AceProgressUtils.MilestoneNumber(_viewData.RewardModels, (int)value);
            for (int i = 0; i < milestoneList.Count; i++)
            {
                _view.FillIndicator(i, milestoneList[i].Cards <= value);

                if (i < milestoneNumber)
                {
                    _view.SetMilestoneIndicationState(i, IndicatorState.SemiActive);
                }

                if (i == milestoneNumber)
                {
                    _view.SetMilestoneIndicationState(i,
                        _viewData.ReachedNewMilestone ? IndicatorState.Active : IndicatorState.NotActive);
                }

                if (i > milestoneNumber)
                {
                    _view.SetMilestoneIndicationState(i, IndicatorState.NotActive);
                }
            }
        }

        private void UpdateBalanceIfNeed(AceProgressViewData progressViewData)
        {
            // Called from OnDispose, so the coin reward is added however the presenter ended, as
            // long as view data was loaded and a new milestone was reached.
            if (progressViewData != null && progressViewData.ReachedNewMilestone)
            {
                var milestone = AceProgressUtils.Milestone(progressViewData.RewardModels,
                    progressViewData.CurrentProgress);

                if (milestone != null && milestone.RewardCoins != 0)
                {
                    // Adds the reward on top of the current real balance, for example 1000 plus a
                    // 250 reward sets it to 1250.
                    var totalCoins = _balance.RealBalance;
                    _balance.SetRealBalance(totalCoins + milestone.RewardCoins);
                }
            }
        }

        private Task<Monosyne.Unit> OnException(Exception e)
        {
            // Shows an error screen as a child presenter and, once it finishes, completes with
            // None.
            return AddChild<Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter>(null)
                .Observe().Select(() => Monosyne.Unit.Nothing, DisposeToken)
                .Then(() => { Complete(AceChallengeShowResult.None); }, DisposeToken);
        }

        protected override void OnDispose()
        {
            // Closes the view, grants any milestone coins, then removes the button handlers.
            _view.DoClose(Monosyne.Unit.Nothing);
            UpdateBalanceIfNeed(_viewData);
            Unsubscribe();
        }
    }
}
