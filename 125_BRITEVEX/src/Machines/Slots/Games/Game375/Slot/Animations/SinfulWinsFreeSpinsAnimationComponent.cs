/*
 * Supplies the game's free-spins animation steps to a data-driven animation pipeline, and the base
 * class decides when each hook runs. Before win lines it builds and runs the reels-jackpot command
 * and returns that command's sequence. During general win lines it does the same with the
 * during-win-lines command, fed the idle state's current response. After win lines it shows a
 * postponed popup, and after the reels stop it disables the cheat area when a jackpot was
 * collected. Each hook returns an action object, falling back to a zero-length empty action when
 * nothing should play.
 */
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions.Interval;
using BRITEVEX.EventAggregator;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsTriggering.FreeSpinsFeatureComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations;
using BRITEVEX.Machines.Slots.Common.Startup;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
    public class SinfulWinsFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        public SinfulWinsFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        /// <summary>
        /// Between consecutive spins the bottom panel is re-enabled only while autospins or free
        /// spins are running. Otherwise, or if GetEnableBottomPanelAction yields null, a
        /// zero-length empty action is returned so the caller never receives null.
        /// </summary>
        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            AbstractIntervalAction resultAction = null;

            if (GameEnvironment.SlotState.IsAutospins || GameEnvironment.SlotState.IsFreespins)
            {
                resultAction = GetEnableBottomPanelAction();
            }
            
            return resultAction ?? new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// The command is executed here, at build time, so its Result is already the finished
        /// jackpot sequence. The enable-bottom-panel command is passed in so that it runs as the
        /// last step of that sequence rather than right away.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var reelsJackpotBeforeWinlinesAnimationCommand = new SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand(
                GameEnvironment.SlotEventDispatcher,
                FeaturesEventDto,
                new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea),
                GameEnvironment.SlotState);

            reelsJackpotBeforeWinlinesAnimationCommand.Execute();

            return reelsJackpotBeforeWinlinesAnimationCommand.Result;
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var reelsJackpotDuringWinlinesAnimationCommand = new SinfulWinsReelsJackpotDuringWinlinesAnimationCommand(
                StateMachine.Idle.CurrentResponse, 
                GameEnvironment.SlotEventDispatcher,
                FeaturesEventDto,
                GameEnvironment.SlotState);
            reelsJackpotDuringWinlinesAnimationCommand.Execute();
            return reelsJackpotDuringWinlinesAnimationCommand.Result;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            return DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher, false);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The cast assumes the "Reels Jackpot" feature model is a ReelsJackpotModelDto; any
            // other type throws InvalidCastException.
            var reelsJackpotModelDto = (ReelsJackpotModelDto)FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot").FeatureModelDto;
            if (reelsJackpotModelDto.IsAnyJackpotCollected())
            {
                // Null is passed as the command's first argument, so only the cheat-area disable
                // callback is supplied.
                return new RunCommandAction(new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea));
            }
            return new EmptyIntervalAction(0f);
        }
    }
}
