/*
 * Publishes a session-complete message on the event bus when the make-request state is entered
 * with a spin that reports free spins were on their last round. The handler is attached in
 * OnInitialize and detached in OnDispose, so it lasts for the component's whole lifetime rather
 * than start to stop.
 */
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.MfeSlotGames.Game13488
{
    public class ChasingFirefliesMfeEndSessionComponent : SlotComponentBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public ChasingFirefliesMfeEndSessionComponent(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            StateMachine.MakeRequest.ParamedEntered += MakeRequestEntered;
        }

        private void MakeRequestEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Only the current response is checked; the previous response passed in is ignored.
            if (current.Spin.WasFreeSpinsLastRound)
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.MfeSlot", "MfeSpinSessionComplete");
            }
        }

        protected override void OnDispose()
        {
            StateMachine.MakeRequest.ParamedEntered -= MakeRequestEntered;

            base.OnDispose();
        }
    }
}
