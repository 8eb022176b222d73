// Stand-in for the BRITEVEX.UIResources namespace, which 125's GiftCouponCollectCommand and CollectAllCouponsCommand (as SM.UIResources) imports; no type of it is used there.
namespace BRITEVEX.UIResources
{
}
