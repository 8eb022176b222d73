// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ISharingWithGiftCoupon is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial interface ISharingWithGiftCoupon
    {
    }
}
