/*
 * Sets up this game's slot bonus entry. The animation component wraps the base bonus animation in
 * a super-stack action and follows it with the welcome popup. On recovery it shows the same popup
 * lazily, with the bottom panel disabled. The blink stop action decides reel by reel, as reels
 * stop in order, whether the anticipation delay stays active and whether the icon 0 twink plays.
 * It bases this on the AllAttempts and successAttempts counters checked against
 * AnticipationConfig. The start component handles bonus recovery by flagging a restore and
 * resuming the state machine.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Config;
using SF.Common.Utils;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using SF.Common.View;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack;
using BRITEVEX.Shared.Common;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Utils.Extensions;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Bonus
{
    internal class LegendOfElementsBonusAnimationComponent : BonusAnimationComponent
    {
        private readonly LegendOfElementsWelcomeBonusGameComponent _welcomeBonusGameComponent;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly LegendOfElementsSuperStackActionBuilderComponent _superStackActionBuilderComponent;

        public LegendOfElementsBonusAnimationComponent(
            LegendOfElementsWelcomeBonusGameComponent welcomeBonusGameComponent,
            MachinesEventAggregator machinesEventAggregator,
            LegendOfElementsSuperStackActionBuilderComponent superStackActionBuilderComponent)
        {
            _welcomeBonusGameComponent = welcomeBonusGameComponent;
            _machinesEventAggregator = machinesEventAggregator;
            _superStackActionBuilderComponent = superStackActionBuilderComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            RestoreBonusAnimation();
        }

        private void RestoreBonusAnimation()
        {
            // The popup action is created lazily, only when the InitToBonusRecovery transition
            // actually runs. The bottom panel is disabled at that point, so the player cannot act
            // while the bonus resumes.
            StateMachineExtensions.SetLazyAnimation<InitToBonusRecovery<SpinResponseEx>>(StateMachine.InitToBonusRecovery,
                () =>
                {
                    _machinesEventAggregator.DisableBottomPanel.Raise();
                    return _welcomeBonusGameComponent.ShowPopup();
                });
        }

        protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb,
            SpinResponseEx response)
        {
            // The super-stack animation, which wraps the base one, has to finish before the popup
            // appears.
            return new SeriesAction(
                new LegendOfElementsSuperStackAnimationAction(base.CreateBonusAnimation(apb, response),
                    _superStackActionBuilderComponent),
                _welcomeBonusGameComponent.ShowPopup());
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
        {
            return new LegendOfElementsBonusBlinkSlotStopAction(GameEnvironment.ReelEngine,
                r.ViewReels, GameEnvironment.SlotEventDispatcher, GetRegularSpinConfig(),
                GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(), GameEnvironment.AnticipatorActivator,
                Params.BonusIcons);
        }
    }

    internal class LegendOfElementsBonusBlinkSlotStopAction : BonusBlinkSlotStopAction
    {
        /// <summary>
        /// The value 0 serves both as the icon id searched in the view reels and as the index into
        /// the AnticipationConfig arrays, AllAttempts and successAttempts.
        /// </summary>
        private const int TwinkIcon = 0;

        private readonly IReelSoundModel _sounds;

        public LegendOfElementsBonusBlinkSlotStopAction(ReelEngine engine, List<List<int>> viewReels,
            ISlotEventDispatcher slotEventDispatcher, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators, IEnumerable<int> bonusIcons)
            : base(engine, viewReels, slotEventDispatcher, spinConfig, anticipationConfig, sounds, anticipatorActivators,
                bonusIcons)
        {
            _sounds = sounds;
        }

        protected override AbstractIntervalAction GelReelBlinkAction(int reel, ReelStopParams parameters)
        {
            // The action stays empty unless the reel qualifies, so callers always get an action
            // they can sequence.
            var reelBlinkAction = (AbstractIntervalAction) new EmptyIntervalAction();
            var twinkActions = new List<AbstractIntervalAction>();

            // Only the icon in row 0 is animated. It plays only when the reel shows icon 0 and the
            // minimum count can still be reached.
            if (_viewReels[reel].Contains(TwinkIcon) && ShowTwinkIcon(reel))
            {
                // If Children[0] is not a ControlNode, the cast gives null and the twink is
                // skipped.
                var icon = _engine.IconModel.Icon(reel, 0).Children[0] as ControlNode;
                if (icon != null)
                {
                    twinkActions.Add(GetTwinkAction(reel, icon));
                    AffectedIcons.Add(icon);
                }
            }

            if (twinkActions.Count > 0)
            {
                // The twinks wait for a DelayAction of 250, then all play in parallel.
                reelBlinkAction = new SeriesAction(new DelayAction(250),
                    new ParallelInterval(twinkActions));
            }

            return reelBlinkAction;
        }


        protected override AbstractIntervalAction GetTwinkAction(int reel, ControlNode iconSceneObject)
        {
            // The sound is looked up once, when the action is built. The lambda returns that same
            // sound every time it is called.
            var sound = _sounds.GetAnticipatorSound(reel, TwinkIcon);

            return new ParallelInterval(base.GetTwinkAction(reel, iconSceneObject),
                new PlaySoundOnceAction(() => sound, false, true));
        }

        protected override bool DelayStarted(int[] successAttempts)
        {
            // The delay starts only after icon 0 has appeared at least once and the minimum count
            // is still reachable.
            return successAttempts[TwinkIcon] > 0 && IsAnticipatorActual(successAttempts);
        }

        protected override int GetDelay(int reel)
        {
            // Reels with index above 4 use the normal stop delay, and so does any reel once the
            // anticipation delay is off. All other reels use the anticipation duration.
            if (!UseAnticipationDelay || reel > 4)
                return SpinConfig.SpinStopDelay;

            return AnticipationConfig.ContinueDurationAnticipating;
        }

        protected override ReelStopParams GetReelStopParams(int reel, int[] successAttempts)
        {
            // The delay is read before the counters update, so this reel's stop uses the
            // UseAnticipationDelay value left by earlier reels.
            var delay = GetDelay(reel);
            var addAccelerationFromNextReel = false;
            var showTwinkIcon = false;
            var nextReel = reel + 1;
            for (var i = 0; i < AnticipationConfig.AnticipationIcons.Length; i++)
            {
                // AllAttempts counts the stopped reels that belong to an icon's anticipation set.
                // successAttempts counts every stopped reel that shows that icon.
                if (AnticipationConfig.AnticipationReels[i].Contains(reel))
                    AllAttempts[i]++;

                if (ViewReels[reel].Contains(AnticipationConfig.AnticipationIcons[i]))
                    successAttempts[i]++;

                var isAnticipatorActual = IsAnticipatorActual(successAttempts);

                addAccelerationFromNextReel = isAnticipatorActual
                                              && successAttempts[i] > 0
                                              && AnticipationConfig.AnticipationReels[i].Contains(nextReel);

                showTwinkIcon = addAccelerationFromNextReel;

                // Once the minimum becomes unreachable the anticipation delay stays off, because
                // this method never turns it back on.
                if (!isAnticipatorActual)
                    UseAnticipationDelay = false;
            }

            return new ReelStopParams(delay, addAccelerationFromNextReel, showTwinkIcon, new EmptyIntervalAction());
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            // This game's reel stop replaces the base stop action and carries the blink action
            // built for the same reel.
            return ReelStopAnimation(reel, parameters);
        }

        private bool ShowTwinkIcon(int stoppedReel)
        {
            var anticipationReels = AnticipationConfig.AnticipationReels[TwinkIcon];
            var anticipatorReelCount = anticipationReels.Length;
            var testReels = 0;

            for (var reel = 0; reel <= stoppedReel; reel++)
            {
                var isAnticipationReel = anticipationReels.Contains(reel);
                var containTwinkIcon = _viewReels[reel].Contains(TwinkIcon);

                if (isAnticipationReel)
                {
                    anticipatorReelCount--;

                    if (containTwinkIcon)
                        testReels++;
                }
            }

            // Anticipation reels that have not stopped yet count as possible hits. For example,
            // with reels {0,1,2,3,4}, stoppedReel 2 and icon 0 on reels 0 and 2, the count drops
            // from 5 to 2 and the hits reach 2. Then 4 >= a MinIconsForWin[0] of 3, so the result
            // is true.
            return anticipatorReelCount + testReels >= AnticipationConfig.MinIconsForWin[0];
        }

        private bool IsAnticipatorActual(int[] successAttempts)
        {
            const int index = TwinkIcon;
            // This compares the reels still to stop against the hits still needed. For example,
            // with 5 reels, 3 stopped, 1 hit and a minimum of 3: 2 >= 2 is true. With no hit: 2 >=
            // 3 is false.
            return AnticipationConfig.AnticipationReels[index].Length - AllAttempts[index]
                   >= AnticipationConfig.MinIconsForWin[index] - successAttempts[index];
        }

        private AbstractIntervalAction ReelStopAnimation(int reel, ReelStopParams parameters)
        {
            return new LegendOfElementsReelStopAction(Engine, reel, ViewReels[reel], parameters.Delay,
                AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivators,
                GelReelBlinkAction(reel, parameters));
        }
    }

    internal class LegendOfElementsStartBonusGameComponent : StartBonusGameComponent
    {
        /// <summary>
        /// Passes null as the last argument of the base constructor.
        /// </summary>
        public LegendOfElementsStartBonusGameComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            Networking.API.IGameApi gameApi, ExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, MachinesEventAggregator eventAggregator,
            Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent,
            Settings.MachinePopupSharingSettings machinePopupSharingSettings, global::EventBus.IEventBusService eventBus)
            : base(uiFactory, loadingOverlayFactory, gameApi, executionStrategies, machinesExecutionStrategies, eventAggregator, promotionsRepositoryComponent, machinePopupSharingSettings, eventBus, null)
        {
        }

        /// <summary>
        /// The overlay and UI factories go unused. Recovery only sets IsRestore and resumes the
        /// state machine.
        /// </summary>
        protected override async void OnBonusRecovery(IOverlayFactory loadingOverlayFactory, UIFactory uiFactory,
            SpinResponseEx response)
        {
            IsRestore = true;
            StateMachine.Resume();
        }
    }
}
