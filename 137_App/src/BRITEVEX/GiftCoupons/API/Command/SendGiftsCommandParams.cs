using BRITEVEX.GiftCoupons.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// The send gifts popup to open over a controller ("ShowSendGiftsPopup"): the kind to send, the only friends to
    /// offer (all when null), whether it thanks for gifts received, and the view context to show it in (the
    /// controller's when null).
    /// </summary>
    public class SendGiftsCommandParams
    {
        public ControllerBase ParentController { get; }
        public CouponType Type { get; }
        public string[] LimitedFriendsIds { get; }
        public bool IsGiftBack { get; }
        public IViewContext ViewContext { get; }

        public SendGiftsCommandParams(ControllerBase parentController, CouponType type = CouponType.Coins,
            string[] limitedFriendsIds = null, bool isGiftBack = false, IViewContext viewContext = null)
        {
            ParentController = parentController;
            Type = type;
            LimitedFriendsIds = limitedFriendsIds;
            IsGiftBack = isGiftBack;
            ViewContext = viewContext;
        }
    }
}
