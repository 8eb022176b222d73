// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotDuringWinlinesAnimationCommand,
// the reels jackpot's idle animation during the win lines, by the rule machine 370's twin (FancyCatsDuringWinlinesAnimationCommand)
// shows. The response, event dispatcher and slot state its callers pass are stored only.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    /// <summary>
    /// Picks the reels jackpot animation to play while the win lines show. It is the idle "Anim
    /// Set" when the feature is active but unpaid, and an empty action otherwise.
    /// </summary>
    public class ReelsJackpotDuringWinlinesAnimationCommand : ICommandWithResult<AbstractIntervalAction>
    {
        private readonly SpinResponseEx _currentResponse;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly FeaturesEventDto _featuresEventDto;
        private readonly SlotStateProvider _slotState;

        public ReelsJackpotDuringWinlinesAnimationCommand(SpinResponseEx currentResponse, ISlotEventDispatcher slotEventDispatcher, FeaturesEventDto featuresEventDto, SlotStateProvider slotState)
        {
            _currentResponse = currentResponse;
            _slotEventDispatcher = slotEventDispatcher;
            _featuresEventDto = featuresEventDto;
            _slotState = slotState;
        }

        public void Execute()
        {
            var info = _featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot");
            // The && short-circuits, so the model is cast to ReelsJackpotModelDto only when the
            // feature is available. A collected jackpot gives the empty action because
            // ReelsJackpotBeforeWinlinesAnimationCommand already played its show and reset sets. A
            // spin without the feature also gets the empty action.
            if (info.IsAvailable && !((ReelsJackpotModelDto)info.FeatureModelDto).IsAnyJackpotCollected())
                Result = _featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set");
            else
                Result = new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Result stays null until Execute has run, so callers must call Execute before reading it.
        /// </summary>
        public AbstractIntervalAction Result { get; private set; }
    }
}
