namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferType
    {
        Default,
        GemsPackRunOut,
        RollingOffer,
        StubGems,
        LowCoin,
        LowSpins,
        StubSpins,
        BoosterReminderNotification,
        BoostersPromotion,
        SkylandsPromotion,
        AdventureSale,
        Avatars,
        BonusOffer,
        Cards,
        Cashback,
        Coins,
        ConfirmShortCashback,
        DecoyOffer,
        DecoyOfferMightAndMagic,
        DenOffer,
        DenSale,
        DoubleOffer,
        FeatureOfferBlast,
        FeatureOfferDoors,
        FeatureOfferDoubleCharge,
        FeatureOfferErrorWhenBuyingHints,
        FeatureOfferLimitedOffer,
        FeatureOfferSecondCurrency,
        FeatureOfferTimedQuantitativeBonus,
        HintOffer,
        None,
        RaffleTickets,
        Regular,
        ResourcesOffer,
        SecondCurrencyToSlotoBucks,
        ShinyDecoyOffer,
        SlotoBucks,
        Upsell1toManyPop,
        ZeroDollarOffer,
        StarterPackage,
        HiddenObjectsEventFeatureOffer,
        ToysHouse,
        Auto,
        /// <summary>048's shiny gems offers.</summary>
        ComfortZoneBasedPuzzleGemsOffer,
        PuzzleGemsOffer,
        /// <summary>094's gems offer for the extra picks the player lacks gems for.</summary>
        ExtraPicksUsingGems,
        // The aliases stand last, so no member after them takes another member's value.
        /// <summary>
        /// The hint offer as its popup, presenter and assets customizer name it (Hints) and as the hidden-object game's
        /// show-offer command triggers it (COHints): the offer service's hint offer.
        /// </summary>
        Hints = HintOffer,
        COHints = HintOffer,
        /// <summary>The offers as the offer model builder names them: the rolling, hint and decoy offers.</summary>
        FeatureOfferRollingOffer = RollingOffer,
        FeatureOfferHint = HintOffer,
        FeatureOfferDecoy = DecoyOffer,
        // The names the doors game asks its tickets offers by (guessed: the doors offer), and its popup's presenter
        // reads it by (DoorTickets): the offer model builder's doors offer.
        DoorsTicketsActivation = FeatureOfferDoors,
        ExtraTickets = FeatureOfferDoors,
        DoorTickets = FeatureOfferDoors,
    }
}
