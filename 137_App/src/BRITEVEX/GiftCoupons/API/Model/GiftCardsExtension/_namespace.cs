// 088's InboxCollectController imports BRITEVEX.GiftCoupons.API.Model.GiftCardsExtension; the gift card kinds it reads
// (IsGiftCardType) are with the coupon API, which every caller imports. The namespace is declared so that the using
// line compiles.
namespace BRITEVEX.GiftCoupons.API.Model.GiftCardsExtension
{
}
