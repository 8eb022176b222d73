namespace BRITEVEX.LevelMap.Api.Model
{
    /// <summary>
    /// Values match the product identifiers in the doc comments, so they must not be renumbered.
    /// </summary>
    public enum LevelMapSkuId
    {
        /// <summary>
        /// Unknown is -1 because zero is already taken by Coins.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Coins
        /// ProductIdentifier: 0
        /// </summary>
        Coins = 0,

        /// <summary>
        /// ProductIdentifier: 26
        /// </summary>
        MegaBonanza = 26,

        /// <summary>
        /// ProductIdentifier: 27
        /// </summary>
        LevelBoom = 27,

        /// <summary>
        /// ProductIdentifier: 35
        /// </summary>
        StarDice = 35,

        /// <summary>
        /// Gems
        /// ProductIdentifier: 37
        /// </summary>
        Gems = 37,

        /// <summary>
        /// Piggy Bank
        /// ProductIdentifier: 42
        /// </summary>
        Piggy = 42,

        SlotoCards = 43,

        /// <summary>
        /// SlotoClubPoints
        /// ProductIdentifier: 60
        /// </summary>
        SlotoClubPoints = 60,

        /// <summary>
        /// Promo
        /// ProductIdentifier: 89
        /// </summary>
        Promo = 89,

        PiggyPinata = 118,

        Pachinko = 146,
        
        /// <summary>
        /// The Open* entries use values far above the product ids, so they do not clash with them.
        /// </summary>
        OpenMachines = 200028,
        OpenAlbum = 11002 ,
        OpenClans = 11003 ,
        OpenPiggy = 11004,

        /// <summary>
        /// Pachinko boosters the surprise gift names; no product identifier for them stands in the tree, so they
        /// take values no server id has.
        /// </summary>
        InstantBallinkoBoards = -2,
        DoubleIncomeBallinko = -3
    }
}
