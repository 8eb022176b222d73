/*
 * Sends a card gift and then updates local and remote gift statistics. The gift command runs
 * first, and the friend invitation runs only after it. After both finish, the sent-cards counter
 * and coupon stats are updated.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Shared.Gifts;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Common;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Interactor
{
    internal class CardsSendGiftInteractor : ICardsSendGiftInteractor
    {
        private readonly ICardsSendGiftCommand _giftCommand;
        private readonly ICardsGiftSocialService _socialService;
        private readonly IGiftCardUserStatsStorage _storage;
        private readonly IUserCouponStatsService _couponStatsService;

        public CardsSendGiftInteractor(ICardsSendGiftCommand giftCommand,
                                       ICardsGiftSocialService socialService,
                                       IGiftCardUserStatsStorage storage,
                                       IUserCouponStatsService couponStatsService)
        {
            _giftCommand = giftCommand;
            _socialService = socialService;
            _storage = storage;
            _couponStatsService = couponStatsService;
        }

        /// <summary>
        /// Only the one receiver passed in is invited, wrapped in a single-element array; iteration
        /// is forwarded unchanged, including null.
        /// </summary>
        public async Task GiftCard(string receiver, int[] cardIds, int? iteration = null, CancellationToken token = default)
        {
            await _giftCommand.GiftCard(receiver, cardIds, iteration)
                              .Then(() => _socialService.InviteFriends(new[] {receiver}), token);

            // These steps run only if the awaited chain finishes without throwing, so a failed
            // gift leaves the counter and coupon stats untouched.
            _storage.CardsSent++;
            
            _couponStatsService.Refresh();
        }
    }
}
