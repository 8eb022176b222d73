// Stand-in for BRITEVEX.Sharing.API.Model.SharingEvent (the framework's sharing contract): which event a sharing tells of.
namespace BRITEVEX.Sharing.API.Model
{
    public enum SharingEvent
    {
        SagaJackpot,
        LevelUp,
        COMPLETE_SET_WON,
        FinishAlbum,
        Receive,
        /// <summary>A golden spin's or a mega bonus's win (125/MegaBonus); none (125/StarDiceBonus's dice).</summary>
        GoldenSpin,
        MegaBonus,
        None,
        /// <summary>An adventures jackpot's win (025).</summary>
        AdventuresJackpot,
        LottoBonusRegularShare,
        LottoBonusPremiumRegularShare,
        LottoBonusPremiumSuperShare,
        /// <summary>A win shared with a gift coupon (047's double mini-game).</summary>
        EventOffering_GiftCouponShared
    }
}
