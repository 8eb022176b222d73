// Stand-in for the BRITEVEX.Utils namespace, which 125's GiftCouponCollectCommand and CollectAllCouponsCommand imports; no type of it is used there.
namespace BRITEVEX.Utils
{
}
