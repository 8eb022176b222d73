// Stand-in for the namespace Monosyne.Ext.Components, which 125/GiftCoupons' card selection popup and its scroll item imports; no type of it is used there.
namespace Monosyne.Ext.Components
{
}
