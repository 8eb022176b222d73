// Stand-in for the namespace Monosyne.Ext.Tweeners, which 125/GiftCoupons' card selection popup imports; no type of it is used there.
namespace Monosyne.Ext.Tweeners
{
}
