// Stand-in for the framework's currency ids (BRITEVEX.Payments.API.Model.CurrencyId): the currencies the payment
// pages, stores and the second-currency service name. The server sends a currency as its number; SlotoBucks is 10005,
// as the tree shows (SlotoBucksRootController, InboxBalanceAnimationController); the others are numbered here. Names
// the callers spell two ways (GEM, Gem, Gems; SLOTO_BUCKS, SlotoBucks; SECOND_CURRENCY, SecondCurrency) are one id; the
// second currency is the gems (the only currency the second-currency balance keeps; 125's booster bonus and cubs-and-joeys
// wheel read their gems under SECOND_CURRENCY/SecondCurrency).
namespace BRITEVEX.Payments.API.Model
{
    public enum CurrencyId
    {
        Coins = 1,
        Gems = 2,
        GEM = Gems,
        Gem = Gems,
        GEM_2 = 3,
        KNIGHTS_GEM = 4,
        MERMAIDS_GEM = 5,
        SPHINX_GEM = 6,
        UNICORN_GEM = 7,
        SecondCurrency = Gems,
        SECOND_CURRENCY = SecondCurrency,
        SecondCurrencyBasic = 9,
        SC = 10,
        Jar = 11,
        Real = 12,
        Free = 13,
        InAppFree = 14,
        Bonus = 15,
        Extra = 16,
        Fun = 17,
        FunPoints = 18,
        Black = 19,
        Coin2 = 20,
        GreenGems = 21,
        PetCoins = 22,
        PuzzleCoins = 23,
        PuzzleFragment = 24,
        // The premium currency: the in-game stores seed its balance (057 StoreControllerBase) for the boxes and
        // gem offers that their builders price in Gem/Gems.
        PrimeCurrency = Gems,
        SlotoHeroesCoins = 26,
        LilSuperWood = 27,
        GoldCoins = 28,
        // The gems as 094's puzzle game names them (its extra picks are priced, bought and offered in gems; the
        // second-currency balance keeps only the gems).
        Gods = Gems,
        // The gems as 048's elevator game names them (its extra picks are bought and offered in gems, its offer's
        // shortfall read from the second-currency balance, which keeps only the gems).
        BoostMeter = Gems,
        ChipsMaas = 31,
        SlotoBucks = 10005,
        SLOTO_BUCKS = SlotoBucks
    }
}
