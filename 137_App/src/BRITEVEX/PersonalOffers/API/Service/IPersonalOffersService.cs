using System.Threading.Tasks;
using BRITEVEX.PersonalOffers.API.Model;

namespace BRITEVEX.PersonalOffers.API.Service
{
    /// <summary>The player's personal offers: asked for on a trigger, and the active ones by type.</summary>
    public interface IPersonalOffersService
    {
        /// <summary>Sends the trigger to the personal offers service; true when it answered with a new offer.</summary>
        Task<bool> TriggerOffer(TriggerType triggerType);

        /// <summary>The active offer of that type that has not ended; false (and Empty) when there is none.</summary>
        bool TryGetActiveOfferByType(PersonalOfferType offerType, out PersonalOfferModel offer);

        /// <summary>The first active offer that has not ended, or null.</summary>
        Task<PersonalOfferModel> GetActiveOffer();

        /// <summary>The first active offer that has not ended, or Empty (the coins-per-dollar price reads it).</summary>
        PersonalOfferModel ActiveOffer { get; }

        /// <summary>Reads the active offers again (the level-up asks it after a level-up): those past their end are dropped.</summary>
        Task ReloadActiveOffer();
    }
}
