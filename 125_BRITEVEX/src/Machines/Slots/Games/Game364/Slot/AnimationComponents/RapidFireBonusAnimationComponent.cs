/*
 * Supplies the Rapid Fire bonus flow's feature animations. Before the win lines it builds a
 * reels-jackpot command that also receives a command made from the aggregator's EnableBottomPanel
 * and EnableChaetArea members. During the general win lines it builds a reels-jackpot command fed
 * with the idle state's current response, and after them it returns a postponed-popup action. Each
 * hook builds a fresh command from the shared FeaturesEventDto and slot state, and the
 * bonus-to-free-spins transition is replaced by an empty action.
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
    class RapidFireBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public RapidFireBonusAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }
                
        /// <summary>
        /// The command is built on every call and only its GetCommandResult action is returned. The
        /// EnableBottomPanelCommand is handed to the jackpot command rather than executed here, so
        /// that command decides when it runs.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            return new ReelsJackpotBeforeWinlinesAnimationCommand(
                GameEnvironment.SlotEventDispatcher, 
                FeaturesEventDto, 
                new EnableBottomPanelCommand(
                    MachinesEventAggregator.EnableBottomPanel, 
                    MachinesEventAggregator.EnableChaetArea),
                GameEnvironment.SlotState).GetCommandResult();
        }

        /// <summary>
        /// StateMachine.Idle.CurrentResponse is read at the moment of the call, so the response
        /// used is whichever one the idle state holds when the win-line animations are built.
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

        protected override AbstractIntervalAction BuildBonusToBeginFreeSpinAnimation(
            Networking.Model.SpinResponseEx currentResponse,
            Networking.Model.SpinResponseEx previousResponse)
        {
            // Rapid Fire is played on a machine with dynamic FS counter.
            // Move FS Counter animation to bottom panel component as this animation is used very rarely,
            // but is parent reel is used for defining bb/mb/re animation length.
            // This lead to stopping reels immediately after stop button press.
            return new EmptyIntervalAction(0);
        }
    }
}
