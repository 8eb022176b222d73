// Stand-in for the namespace Monosyne.Rectangles, which 125/GiftCoupons' send gifts popup imports; no type of it is used there.
namespace Monosyne.Rectangles
{
}
