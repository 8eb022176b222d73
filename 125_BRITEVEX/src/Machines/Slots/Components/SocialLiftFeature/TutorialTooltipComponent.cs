/*
 * Shows a tutorial tooltip when the slot plays its initial animations. On AddInitAnimationsEvent
 * it runs the tutorial availability command for the configured tutorial name. When that returns
 * true, it dispatches a tooltip trigger with the configured id and then reports the tutorial step
 * to the tutorial service.
 */
using BRITEVEX.AutofacExtensions.Factories;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class TutorialTooltipComponent : SlotComponentBase
    {
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly ICommandFactory _commandFactory;

        public string FirstTimeSlotEnteringTutorialName = string.Empty;
        public string TooltipTriggerEventId = string.Empty;

        public TutorialTooltipComponent(
            ICommandFactory commandFactory,
            ITutorialServiceProxy tutorialService
        )
        {
            _commandFactory = commandFactory;
            _tutorialService = tutorialService;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                this.ShowTutorialTooltip();
            }

            return base.HandleEvent(e);
        }
        
        private void ShowTutorialTooltip()
        {
            // The command is fetched from the factory on each call; when it returns false, nothing
            // is dispatched or reported.
            var isTutorialAvailable = this._commandFactory.Get<IIsTutorialAvailableCommand>().Execute(this.FirstTimeSlotEnteringTutorialName);
            if (isTutorialAvailable)
            {
                GameEnvironment.SlotEventDispatcher.Dispatch(
                    new TooltipTriggerEvent(TooltipTriggerEventId, new TooltipDto()));
                this._tutorialService.ProcessStep(this.FirstTimeSlotEnteringTutorialName);
            }
        }
    }
}
