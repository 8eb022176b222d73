/*
 * Keeps the player's active offers in one list. TriggerOffer replaces the whole list with each
 * server answer, and OfferBought and ReloadActiveOffer narrow it. Every read filters the list by
 * end time against the current UTC clock. Every swap and read of the list happens under _sync, and
 * each read returns its own copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Requests;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.PersonalOffers.ServerApi.Dto;
using BRITEVEX.PersonalOffers.ServerApi.Service;
using XLog;

namespace BRITEVEX.PersonalOffers.Service
{
    /// <summary>
    /// The signed-in player's personal offers: the active offers are those the service sent with its last answer to a
    /// trigger, less those bought since; an offer past its end is no longer active.
    /// </summary>
    public class PersonalOffersService : IPersonalOffersService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PersonalOffersService));

        private readonly IPersonalOffersServerApi _api;
        /// <summary>
        /// Guards _offers, which is only ever replaced by a new list and never changed in place.
        /// </summary>
        private readonly object _sync = new object();
        private List<PersonalOfferModel> _offers = new List<PersonalOfferModel>();

        public PersonalOffersService(IPersonalOffersServerApi api)
        {
            _api = api;
        }

        public async Task<bool> TriggerOffer(TriggerType triggerType)
        {
            PersonalOffersResponseDto answer;
            try
            {
                answer = await _api.Trigger(new PersonalOfferTriggerRequest((int)triggerType));
            }
            catch (Exception e)
            {
                Log.Warn($"Trigger {triggerType} failed: {e.Message}");
                // A failed call leaves the current offers as they were.
                return false;
            }

            // A null answer also keeps the previous offers.
            if (answer == null)
                return false;

            // expiresIn is seconds left, so every end time in one answer is based on the same
            // clock reading: with expiresIn 3600 read at 12:00 UTC, the offer ends at 13:00.
            var now = DateTime.UtcNow;
            // Offers without an id are dropped. A missing offers array still replaces the list,
            // leaving no active offers.
            var offers = (answer.offers ?? new PersonalOfferDto[0])
                .Where(o => !string.IsNullOrEmpty(o.offerId))
                .Select(o => new PersonalOfferModel(o.offerId, (PersonalOfferType)o.offerTypeId, (TriggerType)o.triggerTypeId,
                    o.paymentPageId, o.assetId, now.AddSeconds(o.expiresIn), o.maxPurchaseCount, o.currentPurchaseCount))
                .ToList();
            lock (_sync)
                _offers = offers;
            // triggered tells whether this answer made a new offer, not whether any offer is
            // active.
            return answer.triggered;
        }

        public bool TryGetActiveOfferByType(PersonalOfferType offerType, out PersonalOfferModel offer)
        {
            // Empty stands for no match, so the out value is never null.
            offer = Active().FirstOrDefault(o => o.OfferTypeId == offerType) ?? PersonalOfferModel.Empty;
            return offer != PersonalOfferModel.Empty;
        }

        /// <summary>
        /// Unlike ActiveOffer, this yields null when nothing is active.
        /// </summary>
        public Task<PersonalOfferModel> GetActiveOffer() => Task.FromResult(Active().FirstOrDefault());

        public PersonalOfferModel ActiveOffer => Active().FirstOrDefault() ?? PersonalOfferModel.Empty;

        /// <summary>
        /// Keeps only the offers not yet ended and completes at once, without a server call.
        /// </summary>
        public Task ReloadActiveOffer()
        {
            var active = Active().ToList();
            lock (_sync)
                _offers = active;
            return Task.CompletedTask;
        }

        /// <summary>The offer was bought: it is no longer offered.</summary>
        public void OfferBought(string offerId)
        {
            // Removes every offer with that id.
            lock (_sync)
                _offers = _offers.Where(o => o.OfferId != offerId).ToList();
        }

        private IEnumerable<PersonalOfferModel> Active()
        {
            // An offer stays active only while its end is strictly after now, the exact opposite
            // of HasExpired's <=.
            var now = DateTime.UtcNow;
            lock (_sync)
                return _offers.Where(o => o.EndTime > now).ToList();
        }
    }
}
