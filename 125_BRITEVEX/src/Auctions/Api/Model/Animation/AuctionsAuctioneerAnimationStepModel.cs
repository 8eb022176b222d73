/*
 * Read-only auctioneer animation step made of a state name and its duration; also the base for
 * sound steps.
 */
namespace BRITEVEX.Auctions.Api.Model.Animation
{
    public class AuctionsAuctioneerAnimationStepModel
    {
        public readonly string StateName;
        public readonly int Duration;

        public AuctionsAuctioneerAnimationStepModel(string stateName, int duration)
        {
            StateName = stateName;
            Duration = duration;
        }
    }
}
