// 088's InboxGroupsModelBuilder imports BRITEVEX.GiftCoupons.API.Service.Dto and uses nothing of it; the namespace
// is declared so that the using line compiles.
namespace BRITEVEX.GiftCoupons.API.Service.Dto
{
}
