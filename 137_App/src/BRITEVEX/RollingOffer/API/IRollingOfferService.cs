using System.Threading.Tasks;

namespace BRITEVEX.RollingOffer.API
{
    /// <summary>
    /// The rolling offer's options as the player's segments give them: one flag an option, in order, true for an option
    /// the player has open; the offer is active while one is.
    /// </summary>
    public interface IRollingOfferService
    {
        bool HasActiveOffer { get; }

        bool[] FeaturesConfig { get; }

        /// <summary>Reads the options' segments again.</summary>
        Task UpdateFeaturesConfiguration();
    }
}
