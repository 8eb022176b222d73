/*
 * Hides the top panel's back-to-lobby button by publishing a simple event-bus message once, when
 * the component initializes.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class DisableBackToLobbyButtonComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;

        public DisableBackToLobbyButtonComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            // The message is published only once, during initialization. Nothing here shows the
            // button again.
            _eventBusService.PublishSimple("BRITEVEX.Machines:TopPanel", "HideTopPanelBackToLobbyButton");
        }
    }
}
