/*
 * Wires the btn_info button found in the root scene at initialization so that each click publishes
 * a simple event with the values BRITEVEX.Arena:TopPanel and OpenPayTable through the injected
 * event bus publisher. The click handler is attached in OnInitialize and removed in OnStop.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components
{
    class InfoButtonPayTableComponent : SlotComponentBase
    {
        private ButtonNode _btnInfo;
        private readonly IEventBusPublisher _eventBusPublisher;

        public InfoButtonPayTableComponent(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _btnInfo = GameEnvironment.RootScene.BfSearch<ButtonNode>("btn_info");
            _btnInfo.Clicked += OnInfoClick;
        }

        private void OnInfoClick()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.Arena:TopPanel", "OpenPayTable");
        }

        protected override void OnStop()
        {
            _btnInfo.Clicked -= OnInfoClick;
            base.OnStop();
        }
    }
}
