// Stand-in for the namespace Monosyne.Debug, which 125/GiftCoupons' coins send controller imports; no type of it is used there.
namespace Monosyne.Debug
{
}
