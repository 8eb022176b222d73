/*
 * Emotion-sound component that gives no sound for a spin whose response starts free spins or
 * retriggers any, and otherwise leaves the decision on the win amount to the base.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;

namespace BRITEVEX.Machines.Games.Game488.Slot.Sounds
{
    internal class ChasingFirefliesEmotionSoundsComponent : PostponedCustomEmotionSoundsComponent
    {
        public ChasingFirefliesEmotionSoundsComponent( Game game, BetManager betManager )
            : base( game, betManager )
        {
        }

        protected override bool ShouldPlaySound( double winAmount )
        {
            if ( StateMachine.MakeRequest.CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin || StateMachine.MakeRequest.CurrentResponse.Spin.RetriggerFreeSpinsWon != 0 )
                return false;

            return base.ShouldPlaySound( winAmount );
        }
    }
}
