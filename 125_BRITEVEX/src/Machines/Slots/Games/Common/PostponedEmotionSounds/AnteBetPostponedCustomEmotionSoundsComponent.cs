/*
 * Plays the emotion sound only when a win reaches the current composite total bet times
 * Multiplier. Multiplier starts at 3 and SetMultiplier can change it.
 */
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds
{
    internal class AnteBetPostponedCustomEmotionSoundsComponent : PostponedCustomEmotionSoundsComponent
    {
        private readonly ICompositeTotalBet _totalBetComponent;

        public AnteBetPostponedCustomEmotionSoundsComponent(Monosyne.Game game, BetManager betManager, ICompositeTotalBet totalBetComponent)
            : base(game, betManager)
        {
            _totalBetComponent = totalBetComponent;
        }

        public void SetMultiplier(int multiplier)
        {
            Multiplier = multiplier;
        }

        protected override bool ShouldPlaySound(double winAmount)
        {
            // For example, with a total bet of 2 and a multiplier of 3, a win of 6 plays the sound
            // and a win of 5 does not.
            return winAmount >= _totalBetComponent.CurrentTotalBet * Multiplier;
        }
    }
}
