/*
 * Supplies the Rapid Fire free-spins flow's feature animations. The end-of-free-spins-to-idle and
 * begin-free-spins-to-free-spins transitions both return the "Update Set" animation looked up
 * under "Reels Jackpot" in the shared FeaturesEventDto. The three win-line hooks build the same
 * reels-jackpot and postponed-popup actions as the bonus animation component, each from a fresh
 * command per call.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.AnimationComponents
{
    class RapidFireFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        public RapidFireFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        /// <summary>
        /// Both transition overrides look up the same feature id and animation name, so editing one
        /// without the other makes the two transitions play different animations.
        /// </summary>
        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            return FeaturesEventDto.GetAnimationById("Reels Jackpot", "Update Set");
        }

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            return FeaturesEventDto.GetAnimationById("Reels Jackpot", "Update Set");
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            return new ReelsJackpotBeforeWinlinesAnimationCommand(
                     GameEnvironment.SlotEventDispatcher,
                FeaturesEventDto,
                new EnableBottomPanelCommand(
                MachinesEventAggregator.EnableBottomPanel,
                        MachinesEventAggregator.EnableChaetArea),
                GameEnvironment.SlotState)
                .GetCommandResult();
        }



        /// <summary>
        /// The idle state's current response is used here even inside free spins, and it is read at
        /// the time of the call.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return new ReelsJackpotDuringWinlinesAnimationCommand(
                StateMachine.Idle.CurrentResponse, 
                GameEnvironment.SlotEventDispatcher,
                FeaturesEventDto, 
                GameEnvironment.SlotState)
                .GetCommandResult();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            return DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher, false);
        }
    }
}
