using System;
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.ViewModel
{
    /// <summary>
    /// What the send gifts popup shows: the friends one may send the kind of coupon to, how many may be chosen at
    /// once, whether it thanks for gifts received and whether "select all" is on. A friend checked or unchecked raises
    /// FriendSelectionChanged with that friend.
    /// </summary>
    public class SendGiftViewModel
    {
        public static readonly SendGiftViewModel Empty = new SendGiftViewModel(new SendGiftFriendViewModel[0], CouponType.Unknown);

        public SendGiftViewModel(SendGiftFriendViewModel[] friends, CouponType sendingCouponType)
        {
            Friends = friends;
            SendingCouponType = sendingCouponType;
            foreach (var friend in friends)
            {
                var changed = friend;
                friend.CheckedChanged += () => FriendSelectionChanged(changed);
            }
        }

        public SendGiftFriendViewModel[] Friends { get; }
        public CouponType SendingCouponType { get; }
        public int SelectionLimit { get; set; }
        public bool IsGiftBack { get; set; }
        public bool IsSelectAllChecked { get; set; }

        public event Action<SendGiftFriendViewModel> FriendSelectionChanged = f => { };
    }
}
