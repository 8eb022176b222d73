/*
 * Exposes the stored trophies promo state, meaning whether it is active and how long remains, and
 * delegates deactivation to the promo storage.
 */
using System;
using BRITEVEX.Trophies.Common.Storage;

namespace BRITEVEX.Trophies.Promotions.Interactor
{
    public class TrophiesPromoInteractor : ITrophiesPromoInteractor
    {
        private readonly ITrophiesPromoStorage _promoStorage;

        /// <summary>
        /// The stored TimeToEnd minus the milliseconds elapsed since RequestTime; for example,
        /// 60000 stored with 15000 elapsed gives 45000, and the result drops below zero once more
        /// time has passed.
        /// </summary>
        public float TimeToEnd =>
            _promoStorage.TimeToEnd - Convert.ToSingle((DateTime.UtcNow - _promoStorage.RequestTime).TotalMilliseconds);

        public bool HasActivePromo => _promoStorage.IsActive.Value;

        public TrophiesPromoInteractor(ITrophiesPromoStorage promoStorage)
        {
            _promoStorage = promoStorage;
        }

        public void DisablePromo()
        {
            _promoStorage.DeactivatePromo();
        }
    }
}
