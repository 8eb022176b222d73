namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Whether coupons of a kind can be sent now. The availability command starts from Allowed (nothing found against
    /// it yet) and ends on DontHave (no restriction) when every check passed; the send buttons read that as
    /// Available. The command's and the buttons' other names for one status (Cooldown and OnCooldown, NoFriends and
    /// NotEnoughFacebookFriendsYet, NoSpareCards and NotEnoughTradableFriendsYet) are one value.
    /// </summary>
    public enum CouponSendingAvailabilityStatus
    {
        Allowed = 0,
        Available = 1,
        DontHave = Available,
        Cooldown = 2,
        OnCooldown = Cooldown,
        NoFriends = 3,
        NotEnoughFacebookFriendsYet = NoFriends,
        NoSpareCards = 4,
        NotEnoughTradableFriendsYet = NoSpareCards,
        NoSn = 5,
        NoFriendsAccess = 6,
        NoConnection = 7,
        OutOfAvailableCouponsForToday = 8,
        InvalidReceiverAmount = 9,
        MaintenanceEnabled = 10
    }
}
