/*
 * Attaches game-specific animations to the respin transitions of the game state machine. On
 * initialize it casts the state machine to the extended respin type and lazily binds builders to
 * the end-of-respins and recovery transitions; the remaining stages come from overrides of the
 * base builders. The bottom panel is disabled when respins begin or are recovered and re-enabled
 * when they end. When the "Respin" feature is available, its show animation (and, in manual
 * base-game spins, its anim set) is appended after the stop stages.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using static BRITEVEX.Machines.Slots.StateMachineExtensions;

namespace BRITEVEX.Machines.Games.Game510.Slot.AnimationComponents
{
    class WickedHeistRespinAnimationComponent : DataDrivenRespinAnimationComponentBase
    {
        public WickedHeistRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // A direct cast, so initialization throws InvalidCastException if the game's state
            // machine is not an ExtendedRespinGameStateMachine of SpinResponseEx.
            var machine = (ExtendedRespinGameStateMachine<SpinResponseEx>) GameEnvironment.GameStateMachine;

            // The lambda is evaluated lazily, so it picks up whatever RegularSpinToIdle action
            // exists at that time; if there is none, an empty action keeps the result non-null.
            machine.EndRespinsToIdle.SetLazyAnimation(() => new QuickSeriesAction(machine.RegularSpinToIdle.Action ?? new EmptyIntervalAction()));

            // Each of these transitions receives a method group that takes the current and
            // previous responses, and the method is built when the transition needs its animation.
            machine.EndRespinsToFreeSpin.SetLazyAnimation<EndRespinsToFreeSpin<SpinResponseEx>>(BuildEndRespinsToFreeSpinAnimation);	
            machine.RespinsRecoveryToRespin.SetLazyAnimation<RespinsRecoveryToRespin<SpinResponseEx>>(BuildRespinsRecoveryToRespinAnimation);
            machine.EndRespinsToEndFreeSpin.SetLazyAnimation<EndRespinsToEndFreeSpin<SpinResponseEx>>(BuildEndRespinsToEndFreeSpinAnimation);	
        }

        /// <summary>
        /// Plays the respin line animation and then re-enables the bottom panel; it builds the same
        /// sequence as BuildEndRespinsToFreeSpinAnimation.
        /// </summary>
        private AbstractIntervalAction BuildEndRespinsToEndFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(BuildRespinsLineAnimation(currentResponse, previousResponse));
            actionBuilder.Add(GetEnableBottomPanelAction());
            return actionBuilder.Build();
        }


        protected override AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            
            // The bottom panel is disabled before the reels stop, and the start-spin sound is
            // stopped only after the reel stop animation finishes, because the builder runs its
            // steps in series.
            actionBuilder.Add(GetDisableBottomPanelAction());
            actionBuilder.Add(ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto));
            actionBuilder.Add(StopStartSpinSound(GetRegularSoundModel()));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Recovery only disables the bottom panel; the respin feature visuals are added
            // afterwards by the recovery-to-respin transition.
            return GetDisableBottomPanelAction();
        }

        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // With the feature available, the feature flow runs after the base animation has
            // finished; without it, the base animation is returned unchanged.
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
                actionBuilder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));
                actionBuilder.Add(GetRespinFeatureFlow());
                return actionBuilder.Build();
            }
            return base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse);
        }

        protected override AbstractIntervalAction BuildStopToRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
                actionBuilder.Add(base.BuildStopToRespinsAnimation(currentResponse, previousResponse));
                actionBuilder.Add(GetRespinFeatureFlow());
                return actionBuilder.Build();
            }
            return base.BuildStopToRespinsAnimation(currentResponse, previousResponse);
        }

        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var seriesAction = 
                CompositeActionBuilder.CreateSeriesActionBuilder(
                    FeaturesEventDto);
            // The "Hide Set" step is added only if "Respin" is available, while the bottom panel
            // is re-enabled in every case, matching the disable done when respins begin or are
            // recovered.
            seriesAction.AddSetIfFeatureAvailable("Respin", "Hide Set");
            seriesAction.Add(GetEnableBottomPanelAction());
            return seriesAction.Build();
        }

        private AbstractIntervalAction BuildRespinsRecoveryToRespinAnimation(SpinResponseEx spinResponseEx, SpinResponseEx responseEx)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                return GetRespinFeatureFlow();
            }
            // An empty action is returned rather than null, so the transition always has something
            // to play.
            return new EmptyIntervalAction();
        }

        private AbstractIntervalAction GetRespinFeatureFlow()
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // "Anim Set" plays only in a manual base-game spin, meaning not autospins, not free
            // spins and not a free-spin respin; "Show Set" is always added after it.
            actionBuilder.AddIf(!GameEnvironment.SlotState.IsAutospins && 
                                    !GameEnvironment.SlotState.IsFreespins && 
                                    !GameEnvironment.SlotState.IsFreespinRespin, FeaturesEventDto.GetAnimationById("Respin", "Anim Set"));
            actionBuilder.Add(FeaturesEventDto.GetAnimationById("Respin", "Show Set"));
            return actionBuilder.Build();
        }

        private AbstractIntervalAction BuildEndRespinsToFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(BuildRespinsLineAnimation(currentResponse, previousResponse));
            actionBuilder.Add(GetEnableBottomPanelAction());
            return actionBuilder.Build();
        }
    }
}
