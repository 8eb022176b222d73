/*
 * Plays the welcome sound when the state machine's InitToIdle transition triggers, in place of the
 * base class's trigger subscription.
 */
using EventBus;
using Monosyne.Events;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Sounds
{
    public class LegendOfElementsWelcomeSoundComponent : WelcomeSoundComponent
    {
        public LegendOfElementsWelcomeSoundComponent(IEventBusPublisher publisher) : base(publisher)
        {
        }

        protected override void SubscribePlayWelcomeSoundTrigger()
        {
            StateMachine.InitToIdle.Triggered += PlayWelcomeSound;
        }
    }
}
