/*
 * Welcome sound component triggered by the state machine's init-to-idle transition, subscribed in
 * place of the base trigger without calling the base method.
 */
using EventBus;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Winboards.Bonus;

namespace BRITEVEX.Machines.Games.Game489.SoundComponent
{
    public class SkipableSoundBonusWonComponent : WelcomeSoundComponent
    {
        public SkipableSoundBonusWonComponent(IEventBusPublisher publisher)
            : base(publisher)
        {
        }

        protected override void SubscribePlayWelcomeSoundTrigger()
        {
            StateMachine.InitToIdle.Triggered += PlayWelcomeSound;
        }
    }
}
