/*
 * Shows a jackpot tooltip for the current total bet, with a progress bar for how far the bet has
 * moved through its configured jackpot bet range. The bet ranges come from the start game config's
 * JACKPOT_BET_RANGES triggers, and each range name is matched to a scene node named after it. A
 * total bet change picks a range and queues a sequence on one animation channel: reset the
 * previous tooltip, update the progress, show the tooltip, then hide it again after a delay. The
 * feature is torn down at start if the checker reports no feature or if a range has no matching
 * node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Utils;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
// using BRITEVEX.Machines.Slots.Games.Common.Networking.Implementations.NetworkSteps; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Ui.ActionWheel;
using BRITEVEX.Machines.Slots.Ui.Extensions;
using BRITEVEX.Machines.SlotEngine;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip
{
    public class JackpotWinChanceTooltipComponent : SlotComponentBase
    {
        /// <summary>
        /// One channel serves all jackpot tooltips, and each new sequence stops the previous one
        /// first.
        /// </summary>
        private const string JackpotWinChanceTooltipChannel = "JackpotWinChanceTooltipChannel";

        private readonly Logger Log = LogManager.Default.GetLogger(nameof(JackpotWinChanceTooltipComponent), null);

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly BetManager _betManager;
        private readonly BetCalculator _betCalculator;
        private readonly IJackpotWinChanceTooltipChecker _tooltipChecker;
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private readonly IStartGameConfig _startGameConfig;

        /// <summary>
        /// The progress bar of the tooltip being updated, written by InterpolationStageProgress
        /// while an interpolation runs.
        /// </summary>
        private ProgressBarNode currentTooltipProgress;
        private Dictionary<string, ControlNode> _jackpotControlNodes = new Dictionary<string, ControlNode>();
        private IEnumerable<NreJackpotBetRanges> config;
        /// <summary>
        /// The lower-case name of the jackpot whose tooltip was last shown. It starts as grand, so
        /// a first range named grand needs no reset step.
        /// </summary>
        private string lastShownJackpotTooltip = "grand";
        /// <summary>
        /// True when no tooltip is shown. It is set when a sequence's final step runs or when the
        /// jackpot type changes, and it decides whether a sequence includes the show step.
        /// </summary>
        private bool isTooltipHidden = true;
        private bool isReadyToShow;
        /// <summary>
        /// The progress value currently shown, which is the start value of the next interpolation.
        /// </summary>
        private float currentChance;

        /// <summary>
        /// The last total bet handled. It starts at zero, so a first change to zero is skipped.
        /// </summary>
        private double currentBet;

        public JackpotWinChanceTooltipComponent(IEventBusService eventBusService,
            IStartGameConfig startGameConfig,
            BetManager betManager,
            BetCalculator betCalculator,
            AnimationPlayerComponent animationPlayerComponent, 
            IJackpotWinChanceTooltipChecker tooltipChecker)
        {
            _eventBusService = eventBusService;
            _betManager = betManager;
            _betCalculator = betCalculator;
            _startGameConfig = startGameConfig;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _tooltipChecker = tooltipChecker;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The subscription is made before the range config is read, and OnBetChanged depends
            // on that config.
            _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged",
                OnBetChanged));

            // Copied into an array once, so every later search and count runs over this array.
            config = _startGameConfig.ConfigTriggers
                .ByTriggerType("JACKPOT_BET_RANGES")
                .GetJackpotBetRanges()
                .ToArray();
            
            // The start tooltip is only wired up when the current response leads to no respin,
            // free spin, bonus or scatter.
            if (IsTooltipAvailable())
            {
                // ShowStartTooltip unsubscribes itself, so only the first entry into idle shows
                // the tooltip.
                StateMachine.Idle.Entered += ShowStartTooltip;
            }

            InitializeJackpotTooltips();
        }

        private bool IsTooltipAvailable()
        {
            return !CurrentResponse.Respin.NextSpinWillBeRespin &&
                   !CurrentResponse.Spin.NextSpinWillBeFreeSpin &&
                   !CurrentResponse.IsBonus &&
                   !CurrentResponse.IsScatter;
        }

        private void ShowStartTooltip()
        {
            StateMachine.Idle.Entered -= ShowStartTooltip;
            if (isReadyToShow)
            {
                // Passing the current total bet runs the normal range lookup, which is skipped if
                // currentBet already equals it.
                OnBetChanged(_betManager.TotalBet);
            }
        }

        private void InitializeJackpotTooltips()
        {
            foreach (var entry in config)
            {
                // Range names are lower-cased both for the node name and as dictionary keys, so
                // ShowTooltip looks them up in lower case too.
                var jackpotKind = entry.name.ToLower();
                // Breadth-first search from the root scene, and a range without a matching node is
                // left out of the map.
                var jackpotNode = GameEnvironment.RootScene.BfSearch<ControlNode>($"{jackpotKind}_jackpot_tooltip");
                if (jackpotNode != null)
                {
                    // Two range names that differ only in case give the same key, and
                    // Dictionary.Add throws on the second one.
                    _jackpotControlNodes.Add(jackpotKind, jackpotNode);
                }
            }

            // Without the feature, the bet subscription and the idle hook are removed, so no
            // tooltip is ever shown.
            if (_tooltipChecker.IsFeatureInitialized())
            {
                isReadyToShow = true;
                ValidateTooltipResources();
            }
            else
            {
                _subscriptions.DisposeAll();
                StateMachine.Idle.Entered -= ShowStartTooltip;
            }
        }

        private void ValidateTooltipResources()
        {
            // Every configured range must have found its node, otherwise the same teardown runs as
            // for a missing feature.
            if (!_jackpotControlNodes.Any() || _jackpotControlNodes.Count != config.Count())
            {
                _subscriptions.DisposeAll();
                StateMachine.Idle.Entered -= ShowStartTooltip;
            }
        }

        private void OnBetChanged(double totalBet)
        {
            // Repeated notifications with an unchanged bet do nothing.
            if (currentBet.Equals(totalBet))
            {
                return;
            }
            currentBet = totalBet;
            
            // Both bounds are inclusive, and when ranges overlap the first matching range in
            // config order wins.
            var currentRange = config.FirstOrDefault(x => x.from <= totalBet && x.to >= totalBet);
            if (currentRange != null)
            {
                ShowTooltip(currentRange);
            }
            else
            {
                Log.Error("The bet ranges configuration is wrong");
                NreJackpotBetRanges range = null;
                // Descending by upper bound, and each later match overwrites, so this keeps the
                // covering range with the smallest upper bound.
                foreach (var nreJackpotBetRanges in config.OrderByDescending(x => x.to))
                {
                    if (totalBet <= nreJackpotBetRanges.to)
                    {
                        range = nreJackpotBetRanges;
                    }
                }
                
                // When the bet is above every upper bound the loop finds nothing, and the range
                // with the largest upper bound is used. For example, with ranges 5–10 and 15–20, a
                // bet of 25 shows the 15–20 range, and a bet of 12 in the gap also gets 15–20.
                var currentEmptyRange = range ?? config.OrderByDescending(x => x.to).FirstOrDefault();
                // Passing true makes the progress show zero instead of a computed chance.
                ShowTooltip(currentEmptyRange, true);
            }
        }

        private void ShowTooltip(NreJackpotBetRanges currentRange, bool isEmpty = false)
        {
            // Checked again on each call, because the current response can change between
            // initialization and a bet change.
            if (!IsTooltipAvailable())
            {
                return;
            }
            // Stopping the channel drops any queued sequence, including its final step that marks
            // the tooltip hidden. A tooltip interrupted while shown therefore keeps
            // isTooltipHidden false, and the next sequence for it skips the show step.
            _animationPlayer.StopChannel(JackpotWinChanceTooltipChannel);
            var builder = SeriesActionBuilder.CreateActionBuilder();
            var jackpotType = currentRange.name.ToLower();

            // On a jackpot change the old tooltip is first sent back to its default state, and the
            // new one counts as hidden so the sequence will show it.
            if (jackpotType != lastShownJackpotTooltip)
            {
                _jackpotControlNodes.TryGetValue(lastShownJackpotTooltip, out var lastShownJackpotControlNode);
                builder.Add(new ChangeStateAction("default",
                    () => lastShownJackpotControlNode.StateMachine, false));
                isTooltipHidden = true;
            }
            
            _jackpotControlNodes.TryGetValue(jackpotType, out var jackpotTooltipControlNode);
            currentTooltipProgress =
                ((AbstractNode) jackpotTooltipControlNode).BfSearch<ProgressBarNode>("ProgressBarBetIndication");

            // Every tooltip except grand needs the ProgressBarBetIndication bar, and without it
            // nothing is queued. The channel was already stopped above, so any previous sequence
            // is dropped too.
            if (currentTooltipProgress == null && jackpotType != "grand")
            {
                return;
            }

            // For the same non-grand jackpot, the bar animates from the shown value to the new
            // chance with a duration of 300.
            builder.AddIf(
                (jackpotType != "grand" && jackpotType == lastShownJackpotTooltip),
                new InterpolateIntervalAction<float>().WithParameters(300,currentChance,isEmpty ? 0 : GetJackpotChance(currentRange),
                    InterpolationStageProgress));
            
            // For a newly chosen non-grand jackpot, the bar jumps straight to the new value
            // instead of animating from the old jackpot's value.
            builder.AddIf(jackpotType != lastShownJackpotTooltip && jackpotType != "grand", new FuncIntervalAction(
                () =>
                {
                    currentChance = isEmpty ? 0 :  GetJackpotChance(currentRange);
                    currentTooltipProgress.Numeric.Value = currentChance;
                }, true));

            // The show step runs only for a hidden tooltip. It records the new jackpot as shown
            // and, in parallel, waits for its node's show state.
            builder.AddIf(isTooltipHidden,
                new ParallelInterval(new FuncIntervalAction(() =>
                {
                    isTooltipHidden = false;
                    lastShownJackpotTooltip = jackpotType;
                }, false),
                new WaitStateAction("show",
                    new StateMachineSource(() => jackpotTooltipControlNode.StateMachine))));

            // Every sequence ends with a 3000 delay, a switch of the node to hide, and a step that
            // marks the tooltip hidden, so each bet change shows the tooltip for a while and then
            // hides it.
            var jackpotTooltipFinish = new SeriesAction(new BRITEVEX.AnimationActions.DelayAction(3000),
                new ChangeStateAction("hide",
                    () => jackpotTooltipControlNode.StateMachine, false),
                new FuncIntervalAction(() => { isTooltipHidden = true; }, false)); //Hide the tooltip
            
            builder.Add(jackpotTooltipFinish);
            _animationPlayer.AddInChannel(JackpotWinChanceTooltipChannel, builder.Build());
            _animationPlayer.PlayChannel(JackpotWinChanceTooltipChannel);
        }

        private float GetJackpotChance(NreJackpotBetRanges currentRange)
        {
            // Gives how far the bet has moved from the range's lower bound toward its adjusted
            // upper bound, and the factors of 100 cancel. For example, with a lower bound of 1, an
            // adjusted upper bound of 5 and a total bet of 3, the result is 100*(3-1)/((5-1)*100)
            // = 0.5. It reads _betManager.TotalBet, not the value passed to OnBetChanged.
            return (float)(100 * (_betManager.TotalBet - currentRange.from) /
                           ((GetTotalBetByCurrentRange(currentRange.to) - currentRange.from) * 100));
        }

        private float InterpolationStageProgress(float fromProgress, float toProgress, float endValue)
        {
            // Each interpolation step writes its value to both the bar and currentChance, so a
            // later interpolation starts from where this one stopped.
            var progress = MathHelper.LinearInterpolation(fromProgress, toProgress, endValue);
            currentTooltipProgress.Numeric.Value = progress;
            currentChance = progress;
            return progress;
        }

        private double GetTotalBetByCurrentRange(double maxTotalBetForCurrentRange)
        {
            // If the calculator's higher-or-equal bet does not exceed the range's upper bound by
            // at least the small tolerance, the bound itself is used; otherwise the lower-or-equal
            // bet is used. For example, with a bound of 5 and a higher-or-equal bet of 8, the
            // result is the lower-or-equal bet.
            var lowerOrEqualTotalBetThen = _betCalculator.GetLowerOrEqualTotalBetThen(maxTotalBetForCurrentRange);
            var higherOrEqualTotalBetThen = _betCalculator.GetHigherOrEqualTotalBetThen(maxTotalBetForCurrentRange);
            if (!(higherOrEqualTotalBetThen >= maxTotalBetForCurrentRange + 0.00001f))
            {
                return maxTotalBetForCurrentRange;
            }

            return lowerOrEqualTotalBetThen;
        }

        protected override void OnDispose()
        {
            // Cleared after disposing so the list no longer holds the disposed subscriptions.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
