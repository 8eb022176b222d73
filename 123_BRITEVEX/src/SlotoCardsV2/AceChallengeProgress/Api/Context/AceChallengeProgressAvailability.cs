/*
 * Immutable result of the availability check, holding the availability flag given at construction.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context
{
    public class AceChallengeProgressAvailability
    {
        public AceChallengeProgressAvailability(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
        
        public bool IsAvailable { get; }
    }
}
