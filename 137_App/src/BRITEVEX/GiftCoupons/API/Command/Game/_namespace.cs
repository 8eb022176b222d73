// 088's InboxCollectController imports BRITEVEX.GiftCoupons.API.Command.Game and uses nothing of it; the namespace
// is declared so that the using line compiles.
namespace BRITEVEX.GiftCoupons.API.Command.Game
{
}
