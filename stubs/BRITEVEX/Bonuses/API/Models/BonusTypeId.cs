// Stand-in for the framework's bonus kinds (BRITEVEX.Bonuses.API.Models.BonusTypeId). 096's models carry one; no
// part in the build names a member yet (RegularBonusModel.Empty uses 0), so the members come with the parts that do.
namespace BRITEVEX.Bonuses.API.Models
{
    public enum BonusTypeId
    {
        /// <summary>No kind given (the default).</summary>
        Undefined = 0,
        ActivationWelcomeBonus,
        /// <summary>No bonus kind at all (a power-up with no bonus page).</summary>
        NULL,
        /// <summary>The bonus for a player whose account was migrated (066's migration intro).</summary>
        Migration,
        /// <summary>The reward of a watched rewarded video (098, 088).</summary>
        RewardedVideo,
        /// <summary>The daily games' new day bonus (its second currency update plays no animation, 125).</summary>
        NewDailyGames,
        AUCTION,
        AuctionsRewards,
        BALLINKO,
        Ballinko,
        BallinkoBasic,
        BallinkoHeat,
        BallinkoLion,
        BallinkoMfe,
        BingoCards,
        BlastGameBonanza,
        BlastGameJackpot,
        BlastGameTriplecrown,
        CARD_BINGO,
        CASHBACK,
        CASINO_GUARD,
        CLAN_CHEST,
        CLAN_GIFT,
        CLAN_REWARD,
        CLAN_TOURNAMENT,
        COIN_PRIZE,
        COIN_PRIZE_OFFLINE,
        COMPENSATION,
        COMPENSATION_PACKAGE,
        CONTEST,
        CashbackInitialBonus,
        CasinoGuard,
        ClanChallengesFinalReward,
        ClanChallengesMidReward,
        ClanRewards,
        ClanTrade,
        ClansCompetitionReward,
        ClientEvent,
        Contests,
        DAILY_DASH,
        DAILY_DASH_REWARD,
        DAILY_DASH_TRIGGER,
        DashBar,
        DashCommon,
        FREE_BALLS,
        FULL_RELOAD,
        GAME_MANIA,
        GAME_OF_THRONES_SLOT_TOURNAMENT_REWARD,
        GLOBAL_JACKPOT,
        GOLDEN_BONUS,
        GenesisCashback,
        GoldBonus,
        GoldenSpinBonus,
        HandOfLucy,
        LEPRECHAUN,
        LOYALTY_BONUS,
        LUCKY_POKER,
        LUCY,
        Leprechaun,
        LottoBonusPremium,
        MOLE_VIRUS,
        MONEY_BONUS,
        MYSTERY_GIFT,
        MolezillaBonus,
        MysteryGift,
        Other,
        PACHINKO,
        PLAY_FOUR_SYMBOLS,
        PLAY_F_SHAPES,
        POKER_BOOSTER,
        POKER_FEVER,
        POKER_MULTIPLIER,
        PROMOTIONAL_BONUS,
        PromotionalJorney,
        REWARDED_VIDEO,
        RUBY_VS_PEARL,
        RefundBonus,
        SHINY_SHOW,
        SILVER_LION,
        STAMP_CARD,
        SagaQuestBonus,
        ShinyShowMinigame,
        SilverLionMinigame,
        SkuCompensation,
        SkuGift,
        SkuRewards,
        SkuRewardsV2,
        SlotoBossBonus,
        SlotoBossFinalBonus,
        SlotoBucks,
        SocialLiftBonus,
        SpinCashback,
        StampCards,
        StarDice,
        StarDiceBonus,
        SuperDash,
        TEXAS_HOLD_EM_GOLD,
        TRIGGER_DEMOLITION,
        TROPHIES,
        Trophies,
        WAITED_STATER,
        WHAMMY_MINIGAME,
        WhammyMinigame,
        /// <summary>A daily treat collected from the daily treats calendar (125's MyDailyTreat).</summary>
        DailyTreats,
        /// <summary>The gift bonuses of the daily treats calendar, one a day (125's MyDailyTreat).</summary>
        MyDailyTreatGift,
        /// <summary>A level rush challenge's reward (its bonus info names the challenge, 125's LevelRush).</summary>
        LevelUp,
        SmWheelOfStars2,
        /// <summary>A gift of the second currency (or another SKU a feature registers for the gift popups, 125's FeaturePromoPopup).</summary>
        SecondCurrencyGift,
        COLLECTIBLES_ALBUM,
        SlotoCardsSetCompletionBonus,
        /// <summary>The daily bonus the news feed shows and collects (084).</summary>
        DailyBonusV2,
        StoreBonus,
        /// <summary>The bonus of a completed stamp card (125's StampCards: the bonus list's kind and the bonus.created message's).</summary>
        StampCardCompleted,
        LuckyStampCard1,
        BTM248_43,
        LowBetRewardPopup,
        SweetToothFactoryPowerUp,
        Store,
        /// <summary>The store bonus (125/SlotoStore: its regular bonus and the player's bonus it collects).</summary>
        MultiLineBonus,
        /// <summary>The lion tap game's bonus (125/SilverLion): the one collected from its offer popup, and the one the
        /// user bonuses bring and a collect answers with (V2).</summary>
        SilverLionTapGame,
        SilverLionTapGameV2,
        /// <summary>The mega bonus wheel's kinds (125/MegaBonus): the daily mega bonus and the golden spin (bought or
        /// given), each one kind under the names its callers use: the controller's megaBonus/goldenBonus, the screen's
        /// and the settings service's MegaBonus/GoldenSpin, the root's free golden spin Gold.</summary>
        megaBonus,
        goldenBonus,
        Gold = goldenBonus,
        MegaBonus = megaBonus,
        GoldenSpin = goldenBonus,
        /// <summary>A hunt's milestone reward (125/XHunt), its chase, step and track in the bonus info.</summary>
        XHuntChase,
        /// <summary>The free lotto draw and the special bonus its balls multiply (125/LottoBonus).</summary>
        LottoBonusFree,
        RoyalSpecialBonus,
        SpecialBonus,
        /// <summary>A level rush rally challenge's reward (its bonus info names the challenge, 125's LevelRushRally).</summary>
        LevelRushRallyChallenge,
        /// <summary>The double mini-game after purchase's spin (047), recovered as a bonus.</summary>
        DoubleSpin,
        /// <summary>A completed SlotoHeroes collection set's reward (125/SlotoHeroes).</summary>
        SlotoHeroes,
        Pachinko,
        Pach2,
        PachinkoDeluxe,
        Pach2Deluxe,
        /// <summary>125/ElevatorMiniGameAsSku's kinds (None: no bonus, as Undefined). A hero game granted as a SKU is one
        /// kind under two names: its trigger takes it as the game-as-SKU kind, its inbox collect as ElevatorMiniGameAsSku,
        /// and its collect-and-play flow reads and collects the same bonus as HeroPower.</summary>
        ElevatorMiniGameAsSku,
        HeroPower = ElevatorMiniGameAsSku,
        SkuBonusActivation,
        None = Undefined,
    }

    public static class BonusTypeIdNames
    {
        /// <summary>The name a kind goes to the server by (its paths and bonusType fields). ToString gives any one of
        /// the names of a value that has several, and which one changes as members are added: the mega bonus kinds
        /// go by their first name.</summary>
        public static string ServerName(this BonusTypeId bonusType) =>
            bonusType == BonusTypeId.megaBonus ? nameof(BonusTypeId.megaBonus)
            : bonusType == BonusTypeId.goldenBonus ? nameof(BonusTypeId.goldenBonus)
            : bonusType.ToString();
    }
}
