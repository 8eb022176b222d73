// Stand-in for the framework's purchase sources (BRITEVEX.Payments.API.Model.TransactionSourceType). 009's
// PowerUpPaymentRequestModel carries one; the gem indicator opens the gems page with one; the profile's inbox buys
// with one.
namespace BRITEVEX.Payments.API.Model
{
    public enum TransactionSourceType
    {
        CashbackIcon,
        GemIndicator,
        Inbox,
        InboxExtendGiftCards,
        PIGGYBANK,
        PiggyBankPopup,
        OpenedFromQrCodePopup,
        // The quick-buy offer (095): its widget, its collapsed popup and expanded widget, its first (impression) screen.
        QuickBuyOffer,
        CollapsedOfferPopup,
        ExpandedOfferWidget,
        ImpressionPayment,
        /// <summary>The payment page's personal offer (125/PaymentPageFacelift).</summary>
        PaymentPage,
        /// <summary>The in-game stores' purchases (057).</summary>
        AstrologyFUNTIMEGems,
        AstrologyFUNTIMESecondPage,
        AstrologyFUNTIMEStarPoints,
        AstrologyGMGems,
        AstrologyGMSecondPage,
        AstrologyGMStarPoints,
        AstrologyStoreAirEventActivationForGems,
        AstrologyStoreAirEventActivationForStarCoins,
        AstrologyStoreAirEventUpgradeForGemsInsufficientFunds,
        AstrologyStoreAirEventUpgradeForStarCoins,
        AstrologyStoreGameManiaActivationForGems,
        AstrologyStoreGameManiaActivationForStarCoins,
        AstrologyStoreGameManiaUpgradeForGemsInsufficientFunds,
        AstrologyStoreGameManiaUpgradeForStarCoins,
        EvrotecStoreFunTimeActivationForFunPoints,
        EvrotecStoreFunTimeActivationForGems,
        EvrotecStoreFunTimeUpgradeForFunPoints,
        EvrotecStoreFunTimeUpgradeForGemsInsufficientFunds,
        EvrotecStoreGameManiaActivationForFunPoints,
        EvrotecStoreGameManiaActivationForGems,
        EvrotecStoreGameManiaUpgradeForFunPoints,
        EvrotecStoreGameManiaUpgradeForGemsInsufficientFunds,
        InGameStoreFunTimeFunPoints,
        InGameStoreFunTimeGems,
        InGameStoreFunTimeUpgrade,
        InGameStoreGameManiaFunPoints,
        InGameStoreGameManiaGems,
        InGameStoreGameManiaUpgrade,
        PetStore,
        PetStoreGemsOffer,
        PetStorePetBoxPurchaseForPetCoins,
        PuzzleFragments,
        PuzzleStore,
        PuzzleStorePuzzleBoxPurchaseForPuzzleCoins,
        SlotoHeroesStoreBlackBox,
        SlotoHeroesStoreBobBox,
        /// <summary>Purchases on the progress maps (125's Civil3 guard, the farm's dog house).</summary>
        civil3_guard_purchase,
        ProgressMap,
        FaceliftPaymentPageWithPromocode,
        FaceliftPaymentPageWithClearance,
        /// <summary>The piggy bank's purchases (125/PiggyBank): its quick-buy, its indicator, a promo code's piggy, the loss popup's packs.</summary>
        pigBank,
        hardPurchase,
        PromocodePiggy,
        PromocodePiggyWhale,
        LossPopupHighestPackMPBDeluxe,
        LossPopupOnlyPackMMMPBDeluxe,
        /// <summary>A purchase in the choose-your-own-feature store (125's ChooseYourOwnFeature).</summary>
        IslandsStore,
        /// <summary>A clan mascot item bought with second currency (041).</summary>
        ClanMascot2AdPassPropBuy,
        ProgressiveMeter_458,
        SlotMissionUpgradePowerUp,
        TopPanel,
        out_of_coins_with_so_much_money,
        piggy_bank_from_out_of_coins_popup,
        SlotoStore,
        /// <summary>The feature offers' purchases (125/FeatureOffer).</summary>
        Payment_Blast_Offer,
        Payment_Decoy_Offer,
        Payment_Double_Offer,
        Payment_Hint_Offer,
        Payment_Local_Doors,
        Payment_Rolling_Offer,
        Payment_Second_Currency_Max_Cards,
        Payment_Second_Currency_Offer,
        Payment_Timed_Quantitative_Offer,
        SlotosaurusBenefit,
        Unknown,
        HiddenObjectOutOfTime,
        HiddenObjectAutoOffer,
        HiddenObjectOffer,
        /// <summary>A story choice bought with gems (125/Stories).</summary>
        StoriesOffer,
        /// <summary>The lion tap game's premium round bought between rounds, or from its are-you-sure popup (125/SilverLion).</summary>
        PremiumTapsGame,
        PremiumTapsGameAreYouSure,
        /// <summary>A challenge's boost bought in an offer (125/Auctions' item received offer).</summary>
        ChallengeBoost,
        CasinoGuard,
        CasinoGuardRaid,
        CasinoGuardRaidAlert,
        CG_IN_POPUP,
        SagaTaskProgressBooster,
        /// <summary>The mega bonus's boost-me booster and the golden spin offered after a spin (125/MegaBonus).</summary>
        MegaJackpotBooster,
        CrossSellGoldenBonus,
        /// <summary>The hunt's pass bought from its payment popup (125/XHunt).</summary>
        FromExcursionsResultPopup,
        /// <summary>The premium lotto draw bought from its screen, or from the are-you-sure popup on closing it (125/LottoBonus).</summary>
        LottoBonusPremiumBuy,
        LottoBonusPremiumBuyClose,
        AdventuresPowerUps,
        /// <summary>The double mini-game after a coin purchase (047): its spin bought, its offer shown.</summary>
        DoubleMgap,
        DoubleMiniGameAfterPurchase,
        /// <summary>The pachinko deluxe round bought from its offer or its are-you-sure popup (125/Pachinko).</summary>
        PachinkoDeluxePurchase,
        PachinkoDeluxeAreYouSurePurchase,
        PachinkoPack,
        PachinkoJackpotPack,
        PachinkoPackClose,
        PachinkoJackpotPackClose,
        PACHINKO_HEAT_BUY_DELUXE,
        /// <summary>048's paid extra pick.</summary>
        ElevatorMiniGameExtraGuess,
        /// <summary>125/Dashes' premium track bought; a game feature's own purchase (125/Dashes' extended challenge spins).</summary>
        DashesMaxPurchase,
        GameFeature,
        /// <summary>094's extra picks bought (the puzzle game's own, the fortune puppy's, the ozark gold's).</summary>
        PuzzlegamePicks,
        PuzzlegameFortunePuppy,
        PuzzlegameOzarkGold,
    }
}
