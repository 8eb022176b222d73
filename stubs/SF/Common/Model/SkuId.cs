// Stand-in for the framework's kinds of granted goods (SF.Common.Model.SkuId). 096's models carry one; the members
// come with the parts that name them.
namespace SF.Common.Model
{
    public enum SkuId : long
    {
        Coins = 0,
        /// <summary>Free coins: the coins SKU under the name 122's board rewards give it.</summary>
        FreeCoins = Coins,
        /// <summary>The coins SKU as 125's stamp cards name it.</summary>
        CoinCurrency = Coins,
        /// <summary>The coins SKU as the clan wall's bonus posts name it.</summary>
        SC = Coins,
        /// <summary>Experience points (125's level-up rewards); its number is not in the tree, 1 is named to fit.</summary>
        Xp = 1,
        /// <summary>A daily treat (125's gifted bonus games come with it); its number is not in the tree, 2 is named to fit.</summary>
        DailyTreat = 2,
        /// <summary>SlotoBucks (125's second currency), the SKU 088 and 089 number 200031.</summary>
        SlotoBucksSync = 200031,
        /// <summary>The second currency (gems) as 094's gems offer names it: the same SKU.</summary>
        SECOND_CURRENCY = SlotoBucksSync,
        BallinkoCompensation,
        BallinkoCompletion,
        BlastCompensation,
        BoardCompleteMultiplier,
        BoardMoves,
        /// <summary>A board's re-roll (122's board games); its number is not in the tree.</summary>
        BoardReRoll,
        BonusReward20_PK,
        BonusReward5_PK,
        BonusSlotPrize300,
        BumperCarComposition,
        Card,
        CardPack5,
        ChooseYourPromo,
        Concentration,
        ExchangePennies,
        FastPlayMode,
        FreeBallsHeat_PK,
        GameMania,
        GameManiaDownload,
        GameReward100_PK,
        GameReward200_PK,
        Gems,
        /// <summary>Gems (the second currency) as the payment pages name them: the same SKU.</summary>
        Purgems = Gems,
        GemsSecondCurrency = Gems,
        KoSKatanaSkin,
        LobbyBonus,
        LobbyLuck,
        LobbyTicket,
        LuckyCardBonus,
        Machine1,
        Machine11,
        MegaBonanza,
        Pachinko01,
        Pachinko02,
        Pachinko03,
        PickLion,
        Piggy,
        RewardBallsHeat_PK,
        SkuA,
        SlotMachineCollection,
        SlotoBucksCompensation,
        SlotoBucksPoints,
        SlotoCards,
        Spins,
        StarDice,
        SuperSurprise,
        Ticket,
        WelcomeReward,
        WhammyPicks,
        WheelMfe,
        WildCard,
        /// <summary>Cashback boosters, 1x and 2x (125's daily treats refresh the active boosters on them).</summary>
        CASH_BACK_1X,
        CASH_BACK_2X,
        /// <summary>The 1% loyalty booster of the payment pages (125's daily treats refresh the active boosters on it).</summary>
        PP_LOYALTY_BOOSTER_1_PERCENT,
        LevelBoom,
        DashPoints,
        LottoBonus,
        SlotoClubPoints,
        /// <summary>A Pachinko game as a mini slot's reward (125's level rush; its board tells a heat one).</summary>
        SlotSpinsMini,
        /// <summary>Coins, as 125's daily treats name them.</summary>
        NONE = Coins,
        /// <summary>A Pachinko (Ballinko) game on a board (the SKU 044's wheel wedges name 146).</summary>
        PACHINKO_CHIPS = 146,
        Ballinko = PACHINKO_CHIPS,
        /// <summary>A hero mini-game (the SKU 045's wheel wedges name 200002).</summary>
        HeroGame = 200002,
        RegularReward,
        Collection,
        Balinko = Ballinko,
        RuleBook,
        CustomAppDestination,
        FreeSpins,
        MiniGame,
        FreeSpinRoundWheel,
        GameManiaSku = GameMania,
        SecondCurrencyPackage,
        /// <summary>The coins SKU as the store's result composers name it ("0" in its payment pages).</summary>
        ChipsLittle = Coins,
        /// <summary>The coins SKU as the store's coins tiles name it.</summary>
        CoinsSku1ID = Coins,
        /// <summary>The gems SKU as the store's payment pages give it ("37", 125/SlotoStore's tile presenter).</summary>
        GemsLittle = 37,
        /// <summary>The gems SKU as the store's gems tiles name it.</summary>
        GemsSku1ID = GemsLittle,
        Club60,
        ExtraPick,
        MonthlyDiscount,
        Mgap,
        MgapExtra,
        BoosterShot,
        MegaBonanzaMode,
        None,
        /// <summary>The SKUs as 125's feature offers name them.</summary>
        COINS = Coins,
        SecondCurrency = SECOND_CURRENCY,
        _SecondsCurrency = SECOND_CURRENCY,
        SLOTO_CARDS = SlotoCards,
        SLOTO_CLUB = SlotoClubPoints,
        SlotoClubPack = SlotoClubPoints,
        EXTRA_PICKS = ExtraPick,
        /// <summary>Hints and doors tickets (125's feature offers); their numbers are not in the tree.</summary>
        HINTS = 300001,
        DOORS_TICKETS,

        /// <summary>Clan points ("101", the reward SKU of 123's clan points filter), a sent wall trade's reward.</summary>
        ExpClanPoints = 101,

        /// <summary>125/Stories' choice rewards: a bonus game, the great choice's activation, a booster and a reward of several
        /// resources; their numbers are not in the tree.</summary>
        BonusGame,
        SlotomaniaGreatChoiceActivation,
        Booster,
        CombinedResource,
        /// <summary>The badge of a machine given to play (125/SilverLion's reward spheres).</summary>
        GameManiaBadge,

        /// <summary>125/TrophyMachine's prizes and win line texts: a jackpot, machine spins, blast picks, dice rolls and
        /// train tickets; their numbers are not in the tree.</summary>
        Jackpot,
        Spin,
        BlastPick,
        DiceRoll,
        TrainTicket,
        /// <summary>125/Auctions' rewards: a package, a machine and the classic auction; their numbers are not in the tree.</summary>
        Package,
        Machine,
        SkuClassicAuction,
        /// <summary>The coins SKU as 125/Auctions' preview names it.</summary>
        SkuCoins = Coins,
        /// <summary>Cards, as Card (125/CasinoGuard builds its card rewards as Card and dresses their icons as Cards); the
        /// others its icons name have numbers of their own, apart from the rest (their real SKU numbers are not known).</summary>
        Cards = Card,
        /// <summary>047's double mini-game spin as a payment page benefit (and its Canadian pages'); numbers not in the tree.</summary>
        mg_spin = 204701,
        mg_spin_loonie = 204702,
        ClanPoints = 910001,
        RoyalTickets = 910002,
        BattlePass = 910003,
        BattlePassDouble = 910004,
        BookOfUnknown = 910005,
        BookOfUnknownDouble = 910006,
        MissionsDoubleIncome = 910007,
        /// <summary>125/AceMachine's win line texts: a prize of no SKU of its own, extra picks, hints, doors tickets, a
        /// snakes dice roll and the silver lion mini-game (the last two's numbers are not in the tree).</summary>
        Unknown = -1,
        ExtraPicks = ExtraPick,
        Hints = HINTS,
        DoorsGameTicket = DOORS_TICKETS,
        SnakesDice = 300101,
        SilverLionMiniGame,
        /// <summary>125/Pachinko's deluxe round pack, its heat jackpot ball set, a free bonus game won on its board, and the
        /// MFE and piggy pinata rewards it shows.</summary>
        PachinkoClassicDeluxePack,
        HeatJackpotBallset,
        FreeBonusGame,
        Mfe,
        PiggyPinata,
        /// <summary>No SKU (048's bonus game rewards without one).</summary>
        EmptySkuId,
        /// <summary>A sic bo (dice) bonus game (125/SicBo's gifted bonuses), the number 125/Pachinko gives it.</summary>
        SicBo = 115,
    }
}
