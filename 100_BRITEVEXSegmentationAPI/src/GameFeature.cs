namespace BRITEVEX.Segmentation.API
{
    /// <summary>
    /// Numeric segment ids. Each value is the id itself, not a position, so entries are neither
    /// sequential nor sorted, and renumbering one changes which segment it refers to.
    /// </summary>
    public enum GameFeature
    {
        /// <summary>
        /// 0 is default(GameFeature), which an unset field or a failed Enum parse also produces.
        /// </summary>
        None = 0,

        /// <summary>No feature: what a lookup that finds none gives (131's unlock table).</summary>
        Unknown = -1,

        NewRateUsPopup = 3,

        Reminders = 4,
        Tournamania = 5,

        IsUserInDevList = 7,

        AutoSpin = 26,

        SpecialBonusShorterIteration = 57,

        MiniGameAfterPurchase = 72,

        ClassicRoom = 76,

        PiggyBank = 78,
        PiggyBankCap = 79,
        /// <summary>
        /// SlotoBucks, the second currency (125's SecondCurrency balance service). Its id is not in the tree: 1620 is
        /// named to fit, where no other id is.
        /// </summary>
        SlotoBucks = 1620,

        LottoBonus = 81,

        LucyBonus = 90,

        TotalRewardsSystemOneClient = 92,

        GoldenSpin = 113,

        InviteFriendsSendGiftsTriggers = 126,

        CollectAllFunctionality = 133,

        Jackpot = 159,
        JackpotMiniGame = 161,
        JackpotEligibilityScreen = 162,

        DeleteGamesAutomatically = 167,

        MiniGameAfterPersonalOffer = 168,

        BlackDiamond = 173,

        InviteFriendsInGCP = 179,
        DynamicSplash = 180,

        LottoBonusPremium = 181,

        SupriseFriendsWithMysteryGift = 183,
        MysteryGift = 184,

        PushEnable = 185,
        DisableAllowNotificationsOnStart = 187,

        JackpotEligiblityArrows = 188,

        DrinksOnUs = 190,

        DrinksOnUsMessaging = 192,

        Collectibles = 204,

        CollectiblesTellMeIndication = 235,

        TrsRebranding = 213,
        CollectiblesGifting = 216,
        StarDiceBooster = 217,

        Scoreboard = 220,

        NewBooster = 221,
        NewIndicatorOnTellMeButton = 223,

        SuperJackpot = 225,
        SuperJackpotEligibilityScreen = 228,

        BiggerIndicationOnMegaBonusStatusBadge = 230,

        NoCapOnGifts = 231,
        VipBox = 245,
        DirectToMachineAfterLoadingForNewUsers = 250,
        SnakesAndLadders = 258,
        /// <summary>
        /// The Snakes and Ladders feature under the name its machine panel gives it; its wall trade's own name, snl, is
        /// a member of its own (below), as the wall trade sends its name (GameFeature.snl.ToString()) to the server.
        /// </summary>
        SnakeChallenge = SnakesAndLadders,
        /// <summary>
        /// This value sits next to its related feature here, not in numeric order, so the order of
        /// entries says nothing about the values.
        /// </summary>
        SnakesAndLaddersShield = 1322,
        MergeFlow = 259,

        ObsoleteMachinesCleaner = 278,
        HigherMaxBet = 325,

        CollectiblesHiddenMode = 326,

        GiftAfterPurchase = 329,
        SupriseFriendsWithCollectiblesGift = 332,

        Adventures = 351,

        MegaBonusBoostMePopup = 364,

        LottoBonusWithTRSMultiplier = 369,

        PromoCodes = 400,

        XMasDecoration = 414,
        ExtraLottoBonusTooltip = 417,

        SlotoClub = 419,
        VipBoxMaintenance = 424,

        FaceliftInSlots = 434,
        Cashback = 429,
        Favorites = 448,
        InApps = 455,
        LobbyDynamicBackground = 483,

        TournamentsWinningHistoryAsyncFlow = 487,
        SuggestToAddGameToFavorites = 488,
        LevelUpNotification = 493,
        SecondCurrency = 496,
        // The name the gift popups give the second currency's segment: its balance comes from the balance service.
        BalanceServiceIntegration_496 = SecondCurrency,
        CraftingBottomPromoIndication = 529,
        CollectiblesAceCardNotification = 530,
        MachineUnlockedNotification = 532,

        InGameRateUs = 545,

        NInRowNotification = 549,
        CollectiblesCardsReceivedNotification = 550,

        TournamentWonNotification = 553,

        PaymentPageReminder = 555,

        Payback = 556,

        NewRoocBestValue = 558,

        GameMania = 559,

        OnBoardingTutorial = 563,
        /// <summary>The onboarding tutorial's segment, as 130's OnBoardingEnabledRule names it.</summary>
        SEGMENTATION_GF_TUTOR_ONBOARDING = OnBoardingTutorial,

        RoocFlowOnlyPiggy = 565,

        SlotoCardsCollection = 567,

        OnBoarding = 599,
        Journey = 600,
        ProgressiveBlackWedges = 613,
        MultiplierLottoBonus = 614,

        CrashLogSending = 618,

        ChoseYouPromoAfterPurchase = 620,

        PaymentsV3 = 635,

        BlastGame = 636,
        FroggyBlast = BlastGame,
        BlastGameTrigger = 637,
        GSPopupRealTotalValue = 645,
        BuyButtonNewIndication = 667,
        ExtraPicksIndication = 670,
        HiddenObject = 671,
        DashPoints = 673,
        TutorialFeature = 648,
        Gdpr = 697,

        GoldenBonus = 713,

        OnBoardingPushNotificationStep = 781,
        BlastGameTutorial = 782,

        Clans = 783,

        Wall = 800,
        WebPrasPayments = 806,
        Widgets = 819,
        Heroes = 826,
        SlotoCardsCollectionHeroes = 827,
        StampCards = 832,
        FarmMarketPayments = 884,
        PiggyPinata = 891,
        WidgetsNotifications = 893,
        SicBo = 897,
        RollingOffer = 898,
        RollingOfferFirstOption = 909,
        RollingOfferSecondOption = 910,
        RollingOfferThirdOption = 911,
        ChallengesExtendedDependOnProgression = 917,

        Leprechaun = 920,
        BonusRecovery = 921,
        RollingOfferPurchaseTrigger = 922,
        Profile = 933,
        ClanPointsMachineAnimation = 938,
        TurboSpin = 952,

        ClanUpdateVersion = 954,

        SlotoCardsBingo = 962,

        RewardedVideos = 963,
        /// <summary>The rewarded videos segment, as the profile's Inbox names it.</summary>
        InboxRewardedVideo = RewardedVideos,
        PlayOnLowBet = 964,

        Pachinko = 968,
        GenericRecoveryBonus = 972,
        SecureCustomerSupportPortal = 992,
        Scf = 999,
        ShowGalleryAlbumExpiration = 1300,
        LevelRush = 1302,
        ClanWidgetWithMessagesCounter = 1316,
        PachinkoDeluxe = 1328,
        WallCardTrade = 1335,
        DoorsGame = 1336,
        MedusaDoors = DoorsGame,
        DoorsOfferPayment = 1338,
        DoorsGameCabinsIndication = 1339,
        DOORS_GAME = DoorsGame,
        DOORS_GAME_CABINS_AMOUNT_INDICATION = DoorsGameCabinsIndication,
        PersonalOffersFacelift = 1350,
        JackpotPopupCustomSound = 1356,
        PuzzleGameGemsBalance = 1362,
        PlayerProfile = 1345,
        PlayerProfileMaintenanceMode = 1346,
        ChallengesPointsBarPlus = 1373,
        PaymentPageTutorial = 1382,
        NewsFeed = 1383,
        WallStickers = 1384,
        MachineEligibility = 1428,
        Stash = 1474,
        MgapJackpot = 1450,
        /// <summary>047's three-jackpot reel animation checks the segment under its id.</summary>
        Res1450 = MgapJackpot,
        /// <summary>047's double mini-game after purchase, and the loyalty perks offer on it. Their ids are not in the
        /// tree: numbered from 4701, where no other id is.</summary>
        DoubleMgap = 4701,
        DynamicLoyalty = 4702,
        DrinkOnUs3Cocktails = 1452,
        DrinkOnUs7Cocktails = 1451,
        RewardedVideosAfterSpecialBonus = 1609,
        /// <summary>
        /// The segments the lobby refresh updates (099's GetUpdatedFeaturesExtender). Their ids are not in
        /// the tree: numbered after 1609, where no other id is.
        /// </summary>
        BeforeLevelPromoId = 1610,
        ShareButton = 1611,
        OutstreamVideo = 1612,
        /// <summary>
        /// The clan lobby's in-app image banners (056's ClanImageBannerSettings). Its id is not in the tree:
        /// numbered after 1612, where no other id is.
        /// </summary>
        ClanLobbyImageBanner = 1613,
        /// <summary>
        /// The clans' second phase: clan members' progress on the progress maps (125/ProgressMap). Its id is not in the
        /// tree: numbered after 1613, where no other id is.
        /// </summary>
        CLANS_PHASE_2 = 1614,
        /// <summary>The farm map's dog house, bought on a payment page (125/FarmMarketMap). Its id is not in the tree:
        /// numbered after 1614, where no other id is.</summary>
        Dog = 1615,
        /// <summary>
        /// The profile's character choice and its short profiles (127). Their ids are not in the tree: numbered after
        /// 1630, where no other id is.
        /// </summary>
        CharacterChoice = 1631,
        ProfileShortProfileAndEventIndex = 1632,
        /// <summary>
        /// The machine's widgets panel and the segments its settings read (125/Widgets). Their ids are not in the tree:
        /// numbered from 1701, where no other id is.
        /// </summary>
        InAppWidgets = 1701,
        InAppInboxPanelGreenDot = 1702,
        InboxButton = 1703,
        ToastButton = 1704,
        CashbackBonusButton = 1705,
        ShoppingButton = 1706,
        ShopButton = 1707,
        /// <summary>
        /// The unlocked-feature popups' segment (131) and the features those popups name: their ids are not in the
        /// tree; numbered from 1641, where no other id is.
        /// </summary>
        UnlockFeaturesModal = 1641,
        Competitions = 1642,
        CollectAllStickers = 1643,
        BreakPiggyBank = 1644,
        /// <summary>The tutorials' segments and the push notifications segment the onboarding asks (130): numbered after 1644.</summary>
        Tutorial = 1645,
        FtrTutorial = 1646,
        PushNotifications = 1647,
        /// <summary>
        /// The card album's second version (SlotoCardsV2) and the clan wall's trade arena, where its cards are asked
        /// for (102): their ids are not in the tree; numbered from 1661, where no other id is.
        /// </summary>
        SlotoCardsV2 = 1661,
        TradeArena = 1662,
        /// <summary>
        /// The trophies (109), which its widget names when it asks the widgets panel for focus; its id is not in the
        /// tree: numbered 1671, where no other id is.
        /// </summary>
        Trophies = 1671,
        /// <summary>
        /// Pachinko rewards of the heroes' games (125's level rush shows their possible rewards); its id is not in the
        /// tree: numbered 1672, where no other id is.
        /// </summary>
        PachinkoHeroGame = 1672,
        /// <summary>
        /// The hero puzzle card game (094) and the gems offer its out-of-picks popup shows: their ids are not in the
        /// tree; numbered from 1681, where no other id is.
        /// </summary>
        PuzzleGame = 1681,
        PagingWallet_GemsOnSaleV3 = 1682,
        /// <summary>
        /// The focus the card bingo widget (123) asks for to show its tooltip: its id is not in the tree; numbered
        /// after 1682, where no other id is.
        /// </summary>
        HiggsSlotoCardsBingoSessionCardsOpend = 1683,
        /// <summary>
        /// The stamp card indication after a coins purchase and the payment page's info button (125's PaymentPageFacelift):
        /// their ids are not in the tree; numbered from 1691, where no other id is.
        /// </summary>
        StampCardIcon = 1691,
        PaymentPageFaceliftInfoButton = 1692,
        /// <summary>
        /// The level map's rewards (125) name these: the hard album, the clans and jackpot arenas, the club outside its
        /// schedule and the gold coin store packages; their ids are not in the tree: numbered from 1711, where no other id is.
        /// </summary>
        SlotoCardsV2_Hard = 1711,
        Minigames_ClansArena = 1712,
        Minigames_JackpotArena = 1713,
        Unscheduled_SlotoClub = 1714,
        Shop_Sloto_Gold_Coin_Store_Packages = 1715,
        /// <summary>The piggy bank's (125/PiggyBank) features its files ask for: the piggy itself, its popup's dynamic
        /// background and the perks-plus indication on purchase popups; their ids are not in the tree: numbered from 2101.</summary>
        Piggy = 2101,
        PiggyBankDynamicBackground = 2102,
        PerksPlusPopup = 2103,
        /// <summary>The feature offers' segments (125/FeatureOffer: the den and adventure sales, the upsell popups); their ids
        /// are not in the tree: numbered from 2111.</summary>
        DenSale = 2111,
        RerolledPersonalAdventureSale = 2112,
        SegmentUpsell1toManyPop = 2113,
        SegmentUpsell2toManyPop = 2114,
        /// <summary>
        /// The stamp cards on the payment pages (125's StampCards): its id is not in the tree; 1791 is named to fit,
        /// where no other id is.
        /// </summary>
        StampCards_PaymentFacelift = 1791,
        /// <summary>The stamp cards' indication after a store purchase (125/SlotoStore): its id is not in the tree; 1792 is named
        /// to fit, where no other id is.</summary>
        StampCardsIndication = 1792,
        /// <summary>
        /// Clan-vs-clan tournaments (042, "clan.tournaments"); its id is not in the tree: numbered 1740, where no other id is.
        /// </summary>
        ClanTournaments = 1740,
        ClansTournaments = ClanTournaments,
        /// <summary>
        /// The clan mascot (041, "clan.mascot") and its client test segment; their ids are not in the tree: numbered 1741
        /// and 1742, where no other id is.
        /// </summary>
        ClanMascot = 1741,
        ClanMascotAbTest_AB_Client = 1742,
        /// <summary>The clan arena's features (123/Clans): the compact clan summary (Ways), the wall's unread counter and the
        /// update-client notice; their ids are not in the tree: invented here, numbered from 2301, where no other id is.</summary>
        Ways = 2301,
        ClansWallMessageCounter = 2302,
        ClanClientUpdateRequired = 2303,
        CollectiblesFTUE = 1323670,
        /// <summary>The Zeus cash machine's inner power (125/MAAS) is the inner power feature.</summary>
        FEATURE_BZ_INNERPOWER = InnerPower,
        /// <summary>
        /// The machines set's features (125/Machines, 125/Jackpot, 064): their ids are not in the tree: numbered from 2201,
        /// where no other id is.
        /// </summary>
        AdventuresMachineUnlockedPopup = 2201,
        CapValidatorFreeSessionSegment = 2202,
        InGameCashbackPopupSegment = 2203,
        OnBoardingProgressBar = 2204,
        OneRewardDisabled = 2205,
        OutOfCoinsBestValue = 2206,
        OutOfCoinsOnlyPiggy = 2207,
        PlayDirectlyToMachines = 2208,
        PlayOnLowBetWheel = 2209,
        PopUpReworkableShareOption = 2210,
        StampCardsSegment = 2211,
        UnlockFeatureSegment = 2212,
        WhatsApp = 2213,
        FullScreenSlots = 2214,
        /// <summary>
        /// Every value must fit in int, the enum's underlying type.
        /// </summary>
        InnerPower = 114581969,

        /// <summary>
        /// The card album v2 features (123 SlotoCardsV2), by the names its files ask for. Their ids are not in the
        /// tree: numbered from 1901, where no other id is.
        /// </summary>
        AlbumCards = 1901,
        AlbumCardsGifting = 1902,
        ClanRewardPoints = 1903,
        Galleries = 1904,
        SlotoCardCardTradeAsk = 1905,
        WOS_413_Collectibles_Tutorial_FTUE = 1906,

        /// <summary>
        /// The legacy (v1) card album (123 SlotoCards) and its cards on the clan wall; its id is not in the tree either.
        /// </summary>
        SlotoCards = 1907,
        SlotOCards = SlotoCards,
        /// <summary>Named by 125/HiddenObject; its id is not in the tree either (numbered after the album's).</summary>
        DefaultFeature7 = 1908,
        /// <summary>The hidden-object machine: its feature icon in the lobby opens the round (125/HiddenObject).</summary>
        HiddenObjectsMachine,
        /// <summary>Snakes' wall trade ("snl"); an invented id: the first commit holds none.</summary>
        snl = 1910,
        /// <summary>The blast game's tutorial button on its progress panel (125/BlastGame); an invented id: the first commit holds none.</summary>
        OfferingBlastGameTutorialButtonInProgressWidget = 1911,
        /// <summary>The mega bonus wheel's segments (125/MegaBonus): its feature (the hero game's), the star sector (black
        /// wedges), the golden spin ready note's max value, two tests of its screen. Their ids are not in the tree:
        /// numbered from 1951, where no other id is.</summary>
        HeroGame = 1951,
        StarsWheelSector = 1952,
        NotificationGoldenSpinReady = 1953,
        SegmentGranuarityPerfomanceTest = 1954,
        TrsBadgeBiggerTest = 1955,
        ShowDiamondSegment = 1956,
        LottoPremiumWithTrs = 1957,
        /// <summary>Pachinko's possible rewards asked with the new probabilities' multiplier (125/LevelRushRally's milestone
        /// cards); its id is not in the tree: numbered after the others.</summary>
        PachinkoNewProbabilitiesMultliplier = 1958,
        /// <summary>The adventure's segments (125/Adventures: its starter's, its machine panel's, its assets' unlock level);
        /// their ids are not in the tree: numbered from 2251, where no other id is.</summary>
        Adventures2019 = 2251,
        AdventurePanel = 2252,
        AdventuresV3 = 2253,
        /// <summary>The casino bonus base layer's segment (125/CasinoBonusBL); its id is not in the tree: numbered after the
        /// others.</summary>
        CasinoBonusBaseLayer = 1959,
        /// <summary>125/Pachinko's segment switch and its basic (non-deluxe) board; ids not in the tree: numbered after the others.</summary>
        PachinkoEnabled = 1960,
        PachinkoBasic = 1961,
        /// <summary>048's paid extra pick and its gems shop text; ids not in the tree: numbered after the others.</summary>
        PickExtraPackageForGems = 1962,
        gems_thru_text_new_modals_from_shop = 1963,
        /// <summary>The legacy album's cards asked of the clan wall (123's ask controller); its id is not in the tree either.</summary>
        CardsSendFromAlbums = 1964,
        /// <summary>The sic bo wrapper's segment (125/SicBoWrapper); its id is not in the tree: numbered from 2271, where no
        /// other id is.</summary>
        SicBoWrapper = 2271,
        /// <summary>125/Dashes' extended spins tooltip threshold switch; its id is not in the tree: numbered where no other id is.</summary>
        RegularChallengesExtendTooltip = 2511,
    }
}
