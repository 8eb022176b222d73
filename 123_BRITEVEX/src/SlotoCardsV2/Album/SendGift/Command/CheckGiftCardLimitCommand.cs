/*
 * Reports whether the user's sent collectibles-card count has reached the send limit. The first
 * call refreshes coupon stats and caches the sent count in shared storage. Later calls reuse the
 * cached count but still read the limit from the service.
 */
using System.Threading.Tasks;
using BRITEVEX.Shared.API.Model.Gifts;
using BRITEVEX.Shared.Gifts;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal class CheckGiftCardLimitCommand: ICheckGiftCardLimitCommand
    {
        private readonly IUserCouponStatsService _couponStatsService;
        private readonly IGiftCardUserStatsStorage _storage;

        public CheckGiftCardLimitCommand(IUserCouponStatsService userCouponStatsService,
            IGiftCardUserStatsStorage storage)
        {
            _couponStatsService = userCouponStatsService;
            _storage = storage;
        }

        public async Task<bool> Execute()
        {
            if (!_storage.UserStatsReceived)
            {
                // If Refresh throws, the flag stays false and the next call retries.
                await _couponStatsService.Refresh();

                _storage.UserStatsReceived = true;

                _storage.CardsSent = _couponStatsService.GetSentStatus(CouponKind.CollectiblesCard);
            }

            // With a limit of 5, a cached count of 5 or more returns true.
            return _storage.CardsSent >= _couponStatsService.GetSendLimit(CouponKind.CollectiblesCard);
        }
    }
}
