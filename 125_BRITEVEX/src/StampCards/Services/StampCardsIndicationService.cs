/*
 * Decides whether the stamp card indication should show by caching the active card's expiry
 * moment. The expiry is refreshed either on demand through UpdateExpirationTime or whenever the
 * card service raises OnCardUpdated. IsIndicationEnabled returns true only while the feature
 * segment is on, card data has arrived and that moment is still in the future.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.Services
{
    public class StampCardsIndicationService : IStampCardsIndicationService
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IStampCardsService _stampCardsService;

        private bool _dataReceived;
        private DateTime _expirationDate;

        public StampCardsIndicationService(IFeatureProvider featureProvider, IStampCardsService stampCardsService)
        {
            _featureProvider = featureProvider;
            _stampCardsService = stampCardsService;

            _stampCardsService.OnCardUpdated += UpdateExpirationDateByCard;
        }

        public async Task UpdateExpirationTime()
        {
            var card = await _stampCardsService.GetActiveStampCard();
            if (card != null)
            {
                UpdateExpirationDateByCard(card);
                return;
            }

            // With no active card, the received flag is cleared, so the indication turns off even
            // if an earlier expiry still lies ahead.
            _dataReceived = false;
        }

        private void UpdateExpirationDateByCard(Model.StampCardModel card)
        {
            _dataReceived = true;

            if (card.WithoutExpiration)
            {
                // MaxValue keeps the comparison in IsIndicationEnabled true for cards that never
                // expire.
                _expirationDate = DateTime.MaxValue;
                return;
            }

            // This turns the relative remaining time into an absolute UTC instant, so the getter
            // needs no card; for example, 2 hours left at 10:00 gives 12:00.
            _expirationDate = DateTime.UtcNow + card.GetRemainingTime;
        }

        public bool IsIndicationEnabled
        {
            get
            {
                if (!IsFeatureEnabled() || !_dataReceived)
                {
                    return false;
                }

                return _expirationDate > DateTime.UtcNow;
            }
        }

        private bool IsFeatureEnabled()
        {
            return _featureProvider.IsSegmentIdEnabled(GameFeature.StampCards_PaymentFacelift);
        }
    }
}
