/*
 * Auctioneer sound step that adds a flag for stopping the sound to the base name and duration.
 */
namespace BRITEVEX.Auctions.Api.Model.Animation
{
    public class AuctionsAuctioneerSoundStepModel : AuctionsAuctioneerAnimationStepModel
    {
        public readonly bool ShouldStopSound;

        public AuctionsAuctioneerSoundStepModel(string stateName, int duration, bool shouldStopSound) 
            : base (stateName, duration)
        {
            ShouldStopSound = shouldStopSound;
        }
    }
}
