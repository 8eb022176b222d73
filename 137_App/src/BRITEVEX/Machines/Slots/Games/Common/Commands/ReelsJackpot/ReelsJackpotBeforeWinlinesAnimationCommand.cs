// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotBeforeWinlinesAnimationCommand,
// the reels jackpot's animation before the win lines, by the rule machine 370's twin (FancyCatsBeforeWinlinesAnimationCommand)
// shows. The event dispatcher and slot state its callers pass are stored only.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.CommandAction;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    /// <summary>
    /// Chooses, each time Execute runs, which interval action plays before the win lines, based on
    /// whether the "Reels Jackpot" feature was collected and whether "Win Lines" is present.
    /// </summary>
    public class ReelsJackpotBeforeWinlinesAnimationCommand : ICommandWithResult<AbstractIntervalAction>
    {
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly FeaturesEventDto _featuresEventDto;
        /// <summary>
        /// Runs, with true, as the last step of the collected-jackpot sequence, after the jackpot
        /// animations are queued.
        /// </summary>
        private readonly EnableBottomPanelCommand _enableBottomPanelCommand;
        private readonly SlotStateProvider _slotState;

        public ReelsJackpotBeforeWinlinesAnimationCommand(ISlotEventDispatcher slotEventDispatcher, FeaturesEventDto featuresEventDto, EnableBottomPanelCommand enableBottomPanelCommand, SlotStateProvider slotState)
        {
            _slotEventDispatcher = slotEventDispatcher;
            _featuresEventDto = featuresEventDto;
            _enableBottomPanelCommand = enableBottomPanelCommand;
            _slotState = slotState;
        }

        public void Execute()
        {
            // CheckIfCollectedJackpotExistsCommand gives false when the "Reels Jackpot" builder
            // info is null, so a spin without that feature falls through to the later branches.
            var isCollectedJackpotExists = new CheckIfCollectedJackpotExistsCommand(_featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
            isCollectedJackpotExists.Execute();
            if (isCollectedJackpotExists.Result)
            {
                // Collected case: the "Anim Set" animations run side by side, then the "Show Set"
                // and "Reset Set" animations run in series, and the bottom panel is re-enabled
                // last.
                Result = new SeriesAction(
                    new ParallelInterval(_featuresEventDto.GetAnimationsById("Reels Jackpot", "Anim Set")),
                    new SeriesAction(_featuresEventDto.GetAnimationsById("Reels Jackpot", "Show Set", "Reset Set")),
                    new RunCommandAction(_enableBottomPanelCommand, true));
            }
            else if (_featuresEventDto.IsFeatureAvailable("Win Lines"))
            {
                // When nothing was collected but win lines exist, a zero-length action lets the
                // caller's sequence continue at once. The jackpot idle "Anim Set" is then left to
                // ReelsJackpotDuringWinlinesAnimationCommand.
                Result = new EmptyIntervalAction(0f);
            }
            else
            {
                // When nothing was collected and there are no win lines, the single "Anim Set"
                // animation is returned here instead.
                Result = _featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set");
            }
        }

        /// <summary>
        /// Result stays null until Execute has run.
        /// </summary>
        public AbstractIntervalAction Result { get; private set; }
    }
}
