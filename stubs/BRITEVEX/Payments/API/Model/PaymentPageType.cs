// Stand-in for the framework's payment page kinds (BRITEVEX.Payments.API.Model.PaymentPageType). 009's
// IPowerUpConfiguration names one; NULL is none.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentPageType
    {
        NULL,
        // The pages the player profile (125, 088) opens; numbered apart so that a page number others use stays unnamed.
        AssistantStarterPack = 100,
        Coins,
        Default,
        FamilyMemberLimitIncrease,
        GemOffer,
        GemOfferFromSlot,
        RewardPiggyBank,
        VideoBundlePurchase,
        WheelSpinStarterPack,
        WizardEnergyRush,
        // The pages that hold back the quick-buy offer (095) while open.
        SlotoStore,
        VipIntroOffer,
        ToOpenOrderSlot,
        RollingOffer,
        /// <summary>The daily calendar's value pack (125's Calendar closes itself when it opens).</summary>
        PaymentPageADailyCalendarValuePack,
        /// <summary>The in-game stores' pages (057).</summary>
        AstrologyGems,
        AstrologyGmGems,
        AstrologyPts,
        Attempted,
        EvroTec_FunPoints,
        ExtraPromoVariant,
        ExtraPromoVariantGm,
        GameMania_Fun,
        PackSpecialOffer,
        Pets_Shop_Gems_Offer,
        Pets_Shop_Happy_Paws,
        PuzzleStore,
        SlotoHeroes,
        /// <summary>The restore-your-balance offer's page (125's RestoreYourBalance).</summary>
        RestoreYourBalance,
        /// <summary>The store's partner offer page, whose gems options 094's out-of-picks popup offers.</summary>
        SHOW_STORE_PURCHASE_SLOTOCITY_PARTNER_OFFER_ON_SHOW_STORE,
        /// <summary>The progress maps' item pages: Civil3's guard (item_0), the farm's dog house (125's maps).</summary>
        item_0,
        dog,
        gemBannerOffer,
        standardBankOffer,
        PaymentPageV2,
        /// <summary>The piggy bank's pages (125/PiggyBank): its own, the mini piggy's and the piggy given with a purchase.</summary>
        Piggy,
        MiniPiggyBank,
        PiggyBankFromPurchase,
        /// <summary>The pages the stamp cards tell apart (125's StampCards): the main page, the regular bonus and personal offer pages.</summary>
        MainPaymentPage,
        RegularBonus,
        PersonalOffer,
        Unknown,
        /// <summary>
        /// The special offer pages the choose-your-own-feature store lists by page id (125's ChooseYourOwnFeature casts
        /// the store asset's ids to these); numbered apart, the ids are not in the tree.
        /// </summary>
        ChicagoSpecialOffer = 300,
        RioDeJaneiroSpecialOffer,
        MoscowSpecialOffer,
        LasVegasSpecialOffer,
        MediterraneanSpecialOffer,
        RedCarpetCelebritiesOffer,
        Lvl95HeroPackageOffer,
        JapaneseSpecialOffer,
        ChinaSpecialOffer,
        Lvl30UnlockerPackageOffer,
        UkraineSpecialOffer,
        /// <summary>The clan mascot's item shop (041).</summary>
        ClansMascotPropsBuyPageV2,
        Featured,
        ProgressiveMap_458,
        Slot_FreePowerUp,
        /// <summary>The store's coins pages (125/SlotoStore).</summary>
        ChipBundle,
        /// <summary>The store's gems pages.</summary>
        GemBundle,
        Slot,
        TimeWellRefueling,
        TimeWellRefuelingMain,
        /// <summary>The feature offers' pages (125/FeatureOffer).</summary>
        ADVENTURE_SALE,
        Blast_Offer_Popup,
        DEN_SALE,
        Decoy_Offer_Purchase_Popup,
        HINT,
        Hints_Offer_Popup,
        Local_Doors,
        NONE,
        RESOURCES_OFFER,
        ROLLING_OFFER,
        Rolling_Offer_Popup,
        SALE,
        SHINY_DECOY_OFFER,
        Second_Currency_Max_Card_Offer_Popup,
        Second_Currency_Offer_Popup,
        Timed_Quantitative_Offer_Popup,
        ZERO_DOLLAR_OFFER,
        Invalid,
        /// <summary>The hidden-object round's extra time, bought with gems when its time is up (125/HiddenObject).</summary>
        HiddenObjectExtraTime,
        /// <summary>The lion tap game's premium round (125/SilverLion).</summary>
        SilverLionPremiumRound,
        /// <summary>The promo offer's discounted pack and the cherries pack (125/Auctions' promo offer after an item collected).</summary>
        MegaPromoOfferDiscount,
        CherriesPack,
        /// <summary>Guard-the-casino's deluxe offer and its jar boosters' generic store page (125/CasinoGuard).</summary>
        CasinoGuard,
        GenericStore,
        IslandMissionProgressBoosterPack,
        /// <summary>The golden spin offered after a mega bonus spin, the mega bonus's boost-me booster (125/MegaBonus).</summary>
        MegaGoldenSpin,
        MegaJackpotBooster,
        /// <summary>The hunt's pass page, asked among the in-app pages (125/XHunt).</summary>
        NewXHuntPass,
        InApp,
        LottoBonus,
        None,
        PurePower,
        /// <summary>The page of 047's double mini-game after purchase (its spin offer).</summary>
        EstimatedCurationStageEnding,
        PachinkoClassicDeluxePreview,
        PachinkoHeatDeluxePreview,
        /// <summary>The booster page of 125/BoosterBonusEpisodes2 (the gems price of its boosters).</summary>
        Bonus_booster,
        /// <summary>The gems packs page (048's elevator payments).</summary>
        GemsPack,
        /// <summary>125/Dashes' premium track page and its extended challenge spins page.</summary>
        SpecialCampaign,
        DASHING_SPIN,
        /// <summary>094's extra picks pages (the puzzle game's own, the fortune puppy's, the ozark gold's); the gems
        /// page a feature offer buys gems on.</summary>
        PuzzlegamePicks,
        PuzzlegameFortunePuppyPicks,
        PuzzlegameOagPicks,
        DiamondUsePayPage,
    }
}
