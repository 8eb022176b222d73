// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ShareGiftCouponParams is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class ShareGiftCouponParams
    {
        public ShareGiftCouponParams() { }
        public ShareGiftCouponParams(dynamic sharingInfo, global::SF.Common.UI.IViewContext viewContext, global::System.Threading.CancellationToken stopToken, dynamic bonusGame) { }
        public ShareGiftCouponParams(dynamic sharingInfo, global::SF.Common.View.ViewContext viewContext, global::System.Threading.CancellationToken stopToken, dynamic bonusGame) { }
    }
}
