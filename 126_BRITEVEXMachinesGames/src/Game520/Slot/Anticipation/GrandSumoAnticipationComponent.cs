/*
 * Overrides the immediate-stop handling of the shared anticipation component. A stop press is
 * recorded only while the slot is neither spinning up nor stopping, and presses in those two
 * states leave WasImmediatelyStopped unchanged.
 */
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;

namespace BRITEVEX.Machines.Games.Game520.Slot.Anticipation
{
    public class GrandSumoAnticipationComponent : AnticipationComponent
    {
        public GrandSumoAnticipationComponent(AnimationPlayerComponent animationPlayerComponent, BRITEVEX.Machines.Slots.Components.ReelEngineComponent reelEngineComponent, BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngineComponent = null) : base(animationPlayerComponent, reelEngineComponent, artMainEngineComponent)
        {
        }

        /// <summary>
        /// The base implementation is not called, so this state check replaces it entirely.
        /// </summary>
        protected override void ImmediatelyStopPressed()
        {
            if (GameEnvironment.SlotState.State != SlotState.SpinStopping &&
                GameEnvironment.SlotState.State != SlotState.SpinningUp)
            {
                WasImmediatelyStopped = true;
            }
        }
    }
}
