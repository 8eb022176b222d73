// Stand-in for the framework's payment kinds (BRITEVEX.Payments.API.Model.PaymentType): what a purchase pays for, sent
// with the transaction it creates at the payment service.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentType
    {
        Undefined,
        PaymentPage,
        PayPiggy,
        SecondCurrencyPackage,
        /// <summary>The feature offers' payments (125/FeatureOffer).</summary>
        DoorTicketsOffer,
        ExtraPicksOffer,
        HintOffer,
        Local_Blast_Offer,
        Local_Decoy,
        Local_Doors,
        Local_Hint_Offer,
        Local_Second_Currency_Max_Cards,
        Local_Second_Currency_Offer,
        Local_Specials,
        /// <summary>The lion tap game's premium round (125/SilverLion).</summary>
        PremiumTapGame,
        /// <summary>Guard-the-casino's deluxe offer (125/CasinoGuard).</summary>
        CasinoGuard,
        /// <summary>A transaction of the game's own (created at its server), and the store's (Google Play) purchase of it
        /// (125/MegaBonus's boost-me booster).</summary>
        Internal,
        Google,
        /// <summary>An in-app purchase, and the hunt's pass bought (125/XHunt).</summary>
        InApp,
        NewXHuntPurchase,
        LottoBonusBalance,
        /// <summary>Paid with SlotoBucks (047's double mini-game spin).</summary>
        SlotoBucks,
        SlotoPages,
        /// <summary>125/Dashes' premium track ("DashMax").</summary>
        DashesMaxPurchase
    }
}
