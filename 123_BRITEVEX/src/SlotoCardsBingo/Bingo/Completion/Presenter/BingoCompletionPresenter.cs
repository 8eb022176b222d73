/*
 * Plays the completion sequence for the interactor's current board completion. It waits briefly,
 * daubs all completed card cells together, then animates regular combinations, special
 * combinations and the full-board combination, with a fixed pause before each group. The whole
 * animation chain is bounded by a 20 second timeout, and a timeout or failure is swallowed, so the
 * reward step still follows after one more pause. The reward step opens a child reward presenter
 * only when there are combinations. The presenter completes after that step, or at once when there
 * is no current completion.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Core.Utils;
using SF.Common.Time;
using BRITEVEX.Scene.Extensions;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;
using BRITEVEX.Viper;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using Task = System.Threading.Tasks.Task;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    using Logger = XLog.Logger;
    using LogManager = XLog.LogManager;

    public class BingoCompletionPresenter : PresenterBase
    {
        /// <summary>
        /// All delays are in milliseconds: 30 before the first animation and 150 between groups;
        /// 20000 (20 s) bounds the whole DoAnimationsFlow.
        /// </summary>
        private const int InitialAnimationDelayMs = 30;
        private const int InterAnimationDelayMs = 150;
        private const int AnimationTimeout = 20000;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BingoCompletionPresenter));
        
        private readonly IBingoCompletionView _view;
        private readonly IBingoCompletionInteractor _interactor;
        private readonly IDelayWrapper _delayWrapper;
        
        public BingoCompletionPresenter(
            IBingoCompletionView view,
            IBingoCompletionInteractor interactor,
            IDelayWrapper delayWrapper)
        {
            _view = view;
            _interactor = interactor;
            _delayWrapper = delayWrapper;
        }
        
        protected override async Task OnInitialize()
        {
            BingoBoardCompletion completion = _interactor.CurrentCompletion;
            
            // With no completion there is nothing to animate or reward, so the presenter completes
            // without touching the view.
            if (completion == null)
            {
                Complete();
                return;
            }
            
            // Only the animation chain sits inside WithTimeout and Catch, so a hung or failing
            // animation still leads on to the reward step. Catch supplies Unit.Nothing as the
            // result in that case.
            await Observable.FromAsync(() => DoAnimationsFlow(completion))
                .WithTimeout(TimeSpan.FromMilliseconds(AnimationTimeout), DisposeToken)
                .Catch((Exception _) => {}, Unit.Nothing, DisposeToken)
                .Then(_ => InterAnimationDelay(), DisposeToken)
                .Then(_ => DoRewardFlow(completion), DisposeToken);

            Complete();
        }

        protected override void OnDispose()
        {
        }
        
        private Task<Unit> DoAnimationsFlow(BingoBoardCompletion completion)
        {
            return InitialAnimationDelay()
                .Then(_ => AnimateCardsCompletion(completion), DisposeToken)
                .Then(_ => InterAnimationDelay(), DisposeToken)
                .Then(_ => AnimateReqularBingoCompletion(completion), DisposeToken)
                .Then(_ => InterAnimationDelay(), DisposeToken)
                .Then(_ => AnimateSpecialBingoCompletion(completion), DisposeToken)
                .Then(_ => InterAnimationDelay(), DisposeToken)
                .Then(_ => AnimateFullBingoCompletion(completion), DisposeToken);
        }

        private Task<Unit> DoRewardFlow(BingoBoardCompletion completion)
        {
            Log.Info("ShowReward");
            // With no combinations the reward screen is skipped and a completed task is returned,
            // so OnInitialize completes right away.
            if (completion.Combinations.Any())
            {
                BingoRewardPresenter pres = AddChild<BingoRewardPresenter>();
                return pres.Observe().Select(() => Unit.Nothing, DisposeToken);
            }
            else
            {
                Log.Warn($"Nothing to show in reward screen");
                return Task.FromResult(Unit.Nothing);
            }
        }
        
        private Task<Unit> AnimateCardsCompletion(BingoBoardCompletion completion)
        {
            Log.Info("AnimateCardsCompletion");
            // Cards with no cell view found are skipped. The rest switch to Daubing together, and
            // WhenAll waits for every one; an empty card list completes at once.
            return Task.WhenAll(completion.Cards
                .Select(c => _view.GetCardCellView(c.Id))
                .Where(c => c != null)
                .Select(c => c.SetState(Common.View.BingoCellViewState.Daubing)))
                .Select(() => Unit.Nothing, DisposeToken);
        }
        
        private Task<Unit> AnimateSpecialBingoCompletion(BingoBoardCompletion completion)
        {
            Log.Info("AnimateSpecialBingoCompletion");
            // Full combinations are filtered out here and in the regular step, so a full
            // combination is animated only by AnimateFullBingoCompletion, whether or not it is
            // marked special.
            return Task.WhenAll(completion.Combinations
                    .Where(c => c.IsSpecial && c.Info.Type != Common.Model.CombinationType.Full)
                    .Select(c => _view.AnimateCompletion(c, c.Info.Type, DisposeToken)))
                .Select(() => Unit.Nothing, DisposeToken);
        }
        
        private Task<Unit> AnimateReqularBingoCompletion(BingoBoardCompletion completion)
        {
            Log.Info("AnimateReqularBingoCompletion");
            return Task.WhenAll(completion.Combinations
                .Where(c => !c.IsSpecial && c.Info.Type != Common.Model.CombinationType.Full)
                .Select(c => _view.AnimateCompletion(c, c.Info.Type, DisposeToken)))
                .Select(() => Unit.Nothing, DisposeToken);
        }
        
        private Task<Unit> AnimateFullBingoCompletion(BingoBoardCompletion completion)
        {
            // Only the first full combination is animated; with none, this step returns an already
            // completed task.
            BingoCombination full = completion.Combinations
                .FirstOrDefault(c => c.Info.Type == Common.Model.CombinationType.Full);

            if (full != null)
            {
                return _view.AnimateCompletion(full, Common.Model.CombinationType.Full, DisposeToken)
                    .Select(() => Unit.Nothing, DisposeToken);
            }

            return Task.FromResult(Unit.Nothing);
        }
        
        private Task<Unit> InitialAnimationDelay()
        {
            return _delayWrapper.Delay(InitialAnimationDelayMs)
                .Select(() => Unit.Nothing, DisposeToken);
        }
        
        private Task<Unit> InterAnimationDelay()
        {
            return _delayWrapper.Delay(InterAnimationDelayMs)
                .Select(() => Unit.Nothing, DisposeToken);
        }
    }
}
