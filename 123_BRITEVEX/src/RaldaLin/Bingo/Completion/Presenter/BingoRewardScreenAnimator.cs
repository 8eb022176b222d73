/*
 * Plays the reward screen's count-up once Initialize has supplied the three bonus groups. Animate
 * dims all three items, then animates the regular, special and, if present, full bonuses in that
 * order. Each bonus raises a running coin total, and only after all of them does it enable the
 * collect button. A ProgressAnimator driven by the view's frame pulse pushes intermediate totals
 * through the full-value formatter. Each await is followed by a Completed check, so cancelling the
 * caller's token or disposing stops the sequence and leaves the button off.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common;
using SF.Common.Linq;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    public class BingoRewardScreenAnimator : IBingoRewardScreenAnimator
    {
        /// <summary>
        /// Used both as the animator duration and as the awaited delay, so the next step starts
        /// when the count-up ends.
        /// </summary>
        private const int DefaultRewardAnimationDuration = 800;
        private const string TotalCoinsInitialValueStr = "0";

        private readonly CancellationTokenSource _disposeCts;
        private readonly CancellationToken _disposeToken;
        private readonly ProgressAnimator _rewardAnimator;
        private readonly ICoinsFullValueFormatter _fullValueFormatter;
        private readonly IBonusLineCountFormatter _lineCountFormatter;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IBingoRewardView _view;

        private IReadOnlyCollection<SlotoCardsBingoUserBonus> _regularBonuses;
        private IReadOnlyCollection<SlotoCardsBingoUserBonus> _specialBonuses;
        private SlotoCardsBingoUserBonus _fullBonus;

        /// <summary>
        /// Carries across all three groups, so the full bonus's count starts from the regular plus
        /// special total.
        /// </summary>
        private double _currentRewardValue;
        /// <summary>
        /// Replaced on each Animate call; Completed combines it with the dispose token.
        /// </summary>
        private CancellationToken _cancelToken;

        private bool Completed => _cancelToken.IsCancellationRequested || _disposeToken.IsCancellationRequested;

        public BingoRewardScreenAnimator(IBingoRewardView view,
                                         ICoinsFullValueFormatter fullValueFormatter,
                                         IBonusLineCountFormatter lineCountFormatter,
                                         IDelayWrapper delayWrapper)
        {
            _disposeCts = new CancellationTokenSource();
            _disposeToken = _disposeCts.Token;

            _view = view;
            _fullValueFormatter = fullValueFormatter;
            _lineCountFormatter = lineCountFormatter;
            _delayWrapper = delayWrapper;

            _rewardAnimator = new ProgressAnimator(view.FramePulse, 0, OnRewardValueChanged);
            _currentRewardValue = 0;
        }

        public void Dispose()
        {
            _rewardAnimator.Dispose();

            _disposeCts.Cancel();
            _disposeCts.Dispose();
        }

        /// <summary>
        /// Must run before Animate, because AnimateRewardItem reads Count on these collections and
        /// a null collection would throw.
        /// </summary>
        public void Initialize(IReadOnlyCollection<SlotoCardsBingoUserBonus> regularBonuses,
                               IReadOnlyCollection<SlotoCardsBingoUserBonus> specialBonuses,
                               SlotoCardsBingoUserBonus fullBonus)
        {
            _regularBonuses = regularBonuses;
            _specialBonuses = specialBonuses;
            _fullBonus = fullBonus;
        }
        
        private void OnRewardValueChanged(double value)
        {
            // Frame callbacks can still arrive after cancellation; this keeps them from
            // overwriting the view.
            if (Completed)
                return;

            var formatValue = _fullValueFormatter.Format(value);
            _view.SetTotalCoinsValue(formatValue);
        }

        public async Task Animate(CancellationToken cancellationToken)
        {
            _cancelToken = cancellationToken;
            _view.SetCollectButtonActive(false);
            _view.SetTotalCoinsValue(TotalCoinsInitialValueStr);
            _view.GetRewardItem(RewardItemViewType.Regular).SetState(RewardItemViewState.DimmedFadein);
            _view.GetRewardItem(RewardItemViewType.Special).SetState(RewardItemViewState.DimmedFadein);
            _view.GetRewardItem(RewardItemViewType.Full).SetState(RewardItemViewState.DimmedFadein);

            await AnimateRewardItem(RewardItemViewType.Regular, _regularBonuses);
            if (Completed)
                return;
            await AnimateRewardItem(RewardItemViewType.Special, _specialBonuses);

            if (Completed)
                return;

            // Without a full bonus, its item stays in DimmedFadein and the background is not
            // changed.
            if (_fullBonus != null)
            {
                _view.SetBackgroundState(RewardBackgroundState.FadeIn);
                await AnimateRewardItem(RewardItemViewType.Full, new[] { _fullBonus });
                if (Completed)
                    return;
            }

            _view.SetCollectButtonActive(true);
        }

        private async Task AnimateRewardItem(RewardItemViewType type, IReadOnlyCollection<SlotoCardsBingoUserBonus> bonuses)
        {
            var rewardViewItem = _view.GetRewardItem(type);
            var itemsCount = bonuses.Count;
            var index = 0;

            // A non-empty group fades in and is awaited, while an empty group is set to
            // DimmedStatic without waiting and still clears its multiplier below.
            if (itemsCount > 0)
            {
                await rewardViewItem.SetState(RewardItemViewState.FadeIn);
                if (Completed)
                    return;
            }
            else
            {
                rewardViewItem.SetState(RewardItemViewState.DimmedStatic);
            }

            rewardViewItem.SetMultiplierValue(string.Empty);
            await rewardViewItem.SetMultiplierState(RewardItemMiltiplierViewState.Hide);
            if (Completed)
                return;

            // Example with three bonuses: the first shows X1 fading in. The second shows X1 fading
            // out, then X2 fading in. The third goes from X2 to X3. Index 0 formats to an empty
            // string, so no fade-out runs first.
            foreach (var bonus in bonuses)
            {
                var multiplier = _lineCountFormatter.Format(index);
                rewardViewItem.SetMultiplierValue(multiplier);

                if (index > 0)
                {
                    await rewardViewItem.SetMultiplierState(RewardItemMiltiplierViewState.FadeOut);
                    if (Completed)
                        return;
                }

                ++index;

                multiplier = _lineCountFormatter.Format(index);
                rewardViewItem.SetMultiplierValue(multiplier);
                await rewardViewItem.SetMultiplierState(RewardItemMiltiplierViewState.FadeIn);
                if (Completed)
                    return;

                // Example: with a total of 1500 and a bonus worth 500, the count animates from
                // 1500 to 2000.
                var fromValue = _currentRewardValue;
                _currentRewardValue += bonus.Bonus.GetBonusValue();
                var toValue = _currentRewardValue;
                await AnimateCoins(fromValue, toValue);
                if (Completed)
                    return;

                await _view.SetTotalCoinsState(TotalCoinsViewState.Scaling);
                if (Completed)
                    return;
            }
        }

        /// <summary>
        /// The animator runs on the frame pulse on its own, and the caller waits on the
        /// equal-length delay. Cancellation therefore does not stop the animator;
        /// OnRewardValueChanged just ignores its updates.
        /// </summary>
        private Task AnimateCoins(double from, double to)
        {
            _rewardAnimator.Animate(from, to, DefaultRewardAnimationDuration);

            return _delayWrapper.Delay(DefaultRewardAnimationDuration);
        }
    }
}
