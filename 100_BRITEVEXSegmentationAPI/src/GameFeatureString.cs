/*
 * Defines string-keyed feature flags, where each GameFeatureString wraps one feature id text.
 * Equality and hashing go by that text alone, so an instance built anywhere from the same string
 * matches the predefined static one in sets, dictionaries and any API taking this type, such as
 * IFeatureProvider.IsFeatureIdEnabled. The static fields hold the known ids. Features gathers
 * every one of them except None into one list, and it is declared after all of them because static
 * initializers run in the order they are written.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace BRITEVEX.Segmentation.API
{
    /// <summary>
    /// The debugger shows an instance as its Id text, so a list of keys reads as the raw ids while
    /// stepping through code.
    /// </summary>
    [DebuggerDisplay("{Id}")]
    public class GameFeatureString
    {
        /// <summary>
        /// Set only in the constructor and never changed afterwards, which keeps the hash code
        /// stable while an instance sits in a hash set or dictionary.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Takes the id exactly as given, with no trimming, case folding or null check. Text that
        /// differs from a server id in case or whitespace therefore makes a distinct key, and a
        /// null id is accepted here.
        /// </summary>
        public GameFeatureString(string featureId)
        {
            Id = featureId;
        }

        /// <summary>
        /// Compares by Id with string ==, which is ordinal and case-sensitive. For example, new
        /// GameFeatureString("dashes.feature") equals Dashes, while new
        /// GameFeatureString("Dashes.Feature") does not. Reference identity plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null both for a null argument and for an object of any other
            // type, and both then compare unequal; an instance of a derived type still compares by
            // Id.
            var other = obj as GameFeatureString;
            if(other == null)
            {
                return false;
            }

            // Two instances built with null Ids compare equal at this line.
            return Id == other.Id;
        }

        /// <summary>
        /// Mirrors Equals by hashing only Id, so equal keys always land in the same bucket. It
        /// dereferences Id, so hashing an instance built with a null id throws
        /// NullReferenceException, for instance when it is added to a HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// The only predefined key whose text has no dotted prefix, and the only predefined key
        /// left out of Features. Every other id below reads as a prefix, a dot, then a name.
        /// </summary>
        public static GameFeatureString None = new GameFeatureString("none");
        /// <summary>
        /// The field names are only handles for the code; the strings are what gets compared.
        /// InnerCircle's id, for one, shares no words with its field name, so finding a server id
        /// in this file means searching for the string.
        /// </summary>
        public static GameFeatureString InnerCircle = new GameFeatureString("common.pras-platform-ui-features");
        public static GameFeatureString LevelRushRally = new GameFeatureString("level-rush-rally.level-rush-rally-client-feature");
        /// <summary>
        /// Shares the "xhunt." prefix with WhammyMinigame further down; each is still a separate
        /// key, since equality looks at the whole string.
        /// </summary>
        public static GameFeatureString XHunt = new GameFeatureString("xhunt.xhunt-client-feature");
        public static GameFeatureString ReferralInvite = new GameFeatureString("common.referral-invite");
        /// <summary>
        /// ClansAlbumRecomplition, AlbumRecompletion and AlbumRecompletionV2 carry three different
        /// ids under three different prefixes, so one of them never matches another.
        /// </summary>
        public static GameFeatureString ClansAlbumRecomplition = new GameFeatureString("collectibles.recomplition-counter-for-clans-album");
        public static GameFeatureString AlbumRecompletion = new GameFeatureString("collectibles-recompletion-service.album-restart");
        public static GameFeatureString AlbumRecompletionV2 = new GameFeatureString("collectibles-storage.recompletion-client-feature");
        /// <summary>
        /// The four "dashes." keys: the feature itself, the bank, the momentum and the super dash.
        /// A check on one says nothing about the others as far as this type goes.
        /// </summary>
        public static GameFeatureString Dashes = new GameFeatureString("dashes.feature");
        public static GameFeatureString DashBank = new GameFeatureString("dashes.bank");
        public static GameFeatureString DashMomentum = new GameFeatureString("dashes.momentum");
        public static GameFeatureString SuperDash = new GameFeatureString("dashes.super-dash");
        public static GameFeatureString CollectiblesStorageService = new GameFeatureString("collectibles-storage.client-flow-feature");
        public static GameFeatureString Go4It = new GameFeatureString("go4it.go4it-client-feature");
        public static GameFeatureString MegaBonusShorterValues = new GameFeatureString("mega-golden-bonus.short-values");
        /// <summary>
        /// Five "wall." keys: the container, the plain trade and three game-specific trades. Each
        /// has its own id and its own entry in Features.
        /// </summary>
        public static GameFeatureString WallTradeContainer = new GameFeatureString("wall.trade-container");
        public static GameFeatureString WallTrade = new GameFeatureString("wall.trade");
        public static GameFeatureString WallTradeSnake = new GameFeatureString("wall.trade-snake");
        public static GameFeatureString WallTradeBlastGame = new GameFeatureString("wall.trade-x-blast");
        public static GameFeatureString WallTradeDoorsGame = new GameFeatureString("wall.trade-holy-moley");
        public static GameFeatureString ContributiveBonus = new GameFeatureString("contributive-bonus.regular");
        /// <summary>
        /// A different thing from the GameFeature.SlotoCardsV2 enum member. The enum goes through
        /// IsSegmentIdEnabled and this key through IsFeatureIdEnabled, and neither type can be
        /// passed where the other is asked for.
        /// </summary>
        public static GameFeatureString SlotoCardsV2 = new GameFeatureString("collectibles.slotocards-v2");
        public static GameFeatureString UnlockShinySets = new GameFeatureString("collectibles.slotocards-unlock-shiny-sets-client-feature");
        public static GameFeatureString SlotoCardsSetAlbumCompletionViaBonus = new GameFeatureString("collectibles.slotocards-set-album-completion-via-bonus");
        public static GameFeatureString HandleSetAlbumCompleteOffile = new GameFeatureString("collectibles.slotocards-handle-set-album-complete-offline");
        public static GameFeatureString LottoBonus3Balls = new GameFeatureString("time-bonus-service.premium-lotto-bonus-3-balls");
        /// <summary>
        /// AceMachince, MergedAceChallenge and TrophyMachineMaintenance all sit under the
        /// "ace-machine." prefix but are declared apart.
        /// </summary>
        public static GameFeatureString AceMachince = new GameFeatureString("ace-machine.ace-machine-client-feature");
        public static GameFeatureString MergedAceChallenge = new GameFeatureString("ace-machine.merged-ace-challenge-client-feature");
        /// <summary>
        /// The "collectibles." shiny keys, followed by the SlotoShow ones, whose ids use the
        /// slotohotel wording rather than the field name.
        /// </summary>
        public static GameFeatureString ShinyChallenge = new GameFeatureString("collectibles.shiny-challenge");
        public static GameFeatureString ShinySlotoCityMiniGame = new GameFeatureString("collectibles.shiny-slotocity-minigame-client-feature");
        public static GameFeatureString ShinyTVMiniGame = new GameFeatureString("collectibles.shiny-tv-minigame-client-feature");
        public static GameFeatureString ShinyCelebrationsMiniGame = new GameFeatureString("collectibles.shiny-celebrations-minigame-client-feature");
        public static GameFeatureString SlotoShowMiniGame = new GameFeatureString("collectibles.slotohotel-minigame-client-feature");
        public static GameFeatureString SlotoShowCastleMiniGame = new GameFeatureString("collectibles.slotohotel-castle-minigame-client-feature");
        public static GameFeatureString SlotoShowMiniGameHoldOn = new GameFeatureString("collectibles.slotohotel-minigame-holdon-client-feature");
        public static GameFeatureString ComfortZoneBasedPuzzleGemsOffer = new GameFeatureString("heroes.comfort-zone-based-gems-offer");
        public static GameFeatureString GoldenSpinFinalValues = new GameFeatureString("mega-golden-bonus.final-values-gs");
        /// <summary>
        /// The "hidden-objects." keys are spread over the file: ExtraTime here, then BetIndicator,
        /// HintOffer, PauseFeature, BulbIndicator and AutoPoFeature further down.
        /// </summary>
        public static GameFeatureString HiddenObjectsExtraTime = new GameFeatureString("hidden-objects.extra-time");
        /// <summary>
        /// The "clan." keys. ClanTournaments and ClanMascot share names with GameFeature enum
        /// members, which are a separate type and never equal to these.
        /// </summary>
        public static GameFeatureString ClanChallenges = new GameFeatureString("clan.challenges");
        public static GameFeatureString ClanTournaments = new GameFeatureString("clan.tournaments");
        public static GameFeatureString ClanMascot = new GameFeatureString("clan.mascot");
        public static GameFeatureString ClanMascotItemsPage = new GameFeatureString("clan.mascot-items-page");
        public static GameFeatureString AdditionalGiftCards = new GameFeatureString("coupons-service.additional-gift-cards-cap");
        /// <summary>
        /// The three "player-profile." keys. GameFeature also has PlayerProfile and Stash members,
        /// but those are numeric and belong to the other provider method.
        /// </summary>
        public static GameFeatureString PlayerProfile = new GameFeatureString("player-profile.player-profile-feature");
        public static GameFeatureString Inbox = new GameFeatureString("player-profile.inbox");
        public static GameFeatureString Stash = new GameFeatureString("player-profile.stash");
        public static GameFeatureString Auctions = new GameFeatureString("auctions.feature");

        public static GameFeatureString HiddenObjectsBetIndicator = new GameFeatureString("hidden-objects.bet-indicator");

        /// <summary>
        /// The discount segment and its two indications are three separate keys, so code that
        /// checks the indications reads each one on its own.
        /// </summary>
        public static GameFeatureString PriceDiscount = new GameFeatureString("discount.feature-segment");
        public static GameFeatureString PriceDiscountButtonIndication = new GameFeatureString("discount.indication-on-the-button");
        public static GameFeatureString PriceDiscountBadgeIndication = new GameFeatureString("discount.indication-on-bage");

        public static GameFeatureString HiddenObjectsHintOffer = new GameFeatureString("hidden-objects.hint-offer");

        /// <summary>
        /// Two "heroes." availability keys, for mini games within the heroes feature and for
        /// standalone ones.
        /// </summary>
        public static GameFeatureString HeroesMiniGamesFeatureAvailable = new GameFeatureString("heroes.minigames-feature-available");
        public static GameFeatureString HeroesStandaloneMiniGamesFeatureAvailable = new GameFeatureString("heroes.standalone-minigames-feature-available");

        public static GameFeatureString RewardedVideosPersonalized = new GameFeatureString("sm-video-ads.personalized-ads");
        /// <summary>
        /// Trophies and TrophiesLobbyIndication share the "trophies." prefix; the lobby indication
        /// is declared further down and is a key of its own.
        /// </summary>
        public static GameFeatureString Trophies = new GameFeatureString("trophies.feature-available");

        public static GameFeatureString ShinyMinigameRecoveryAvailable = new GameFeatureString("feature-recovery.shiny-minigame-recovery-available");
        public static GameFeatureString MachineSidePanels = new GameFeatureString("machine-side-panels.machine-side-panels-client-feature");

        /// <summary>
        /// These two ids use underscores in their name part, unlike the hyphens used elsewhere. A
        /// key typed as "pachinko-game.pp-vip-design" would not match, because the comparison is
        /// ordinal.
        /// </summary>
        public static GameFeatureString IsPachinkoVipPlayer = new GameFeatureString("pachinko-game.pp_vip_design");
        public static GameFeatureString IsPachinkoInnerCirclePlayer = new GameFeatureString("pachinko-game.pp_inner_circle_design");

        public static GameFeatureString MyDailyTreat = new GameFeatureString("daily-treats.feature-available");

        public static GameFeatureString BetSystemVersion2 = new GameFeatureString("videoslots.bet-system-version-2");

        public static GameFeatureString BlastOfferLoginTrigger = new GameFeatureString("blast-game.blast-offer-login");

        /// <summary>
        /// Two "social-lift." keys; Features lists ClanBirthdayBanner before them, unlike the
        /// declaration order here.
        /// </summary>
        public static GameFeatureString SocialLiftEmoji = new GameFeatureString("social-lift.emoji");
        public static GameFeatureString SocialLiftOnFire = new GameFeatureString("social-lift.on-fire");

        public static GameFeatureString ClanBirthdayBanner = new GameFeatureString("clan.birthday-banner");

        public static GameFeatureString ClansAlbumMilestoneSetCompletion = new GameFeatureString("milestone-service.clan-album-set-completion-feature");
        public static GameFeatureString MachinePlaylists = new GameFeatureString("machine-playlists.feature-available");
        public static GameFeatureString LottoBonusFacelift = new GameFeatureString("lotto-bonus.facelift");

        /// <summary>
        /// Shares the "machine-playlists." prefix with MachinePlaylists, although its field name
        /// does not show it.
        /// </summary>
        public static GameFeatureString OneRoomArenaScrolling = new GameFeatureString("machine-playlists.lobby-scrolling");
        public static GameFeatureString TimeBonusesApiMigration = new GameFeatureString("time-bonus-service.client-api-migration");
        public static GameFeatureString CreateAndCollectWelcomeBonus = new GameFeatureString("welcome-bonus-service.create-and-collect");

        public static GameFeatureString Stories = new GameFeatureString("sloto-stories.feature-available");
        public static GameFeatureString LevelMap = new GameFeatureString("level-map.feature-available");

        /// <summary>
        /// The two "multi-language." keys: the selector and the onboarding popup.
        /// </summary>
        public static GameFeatureString LanguageSelector = new GameFeatureString("multi-language.language-selector");
        public static GameFeatureString MultilanguageOnboarding = new GameFeatureString("multi-language.onboarding-popup");
        public static GameFeatureString AdventuresJackpot = new GameFeatureString("adventures-jackpot.feature");
        /// <summary>
        /// Declared here but listed near the end of Features. The list keeps an order of its own,
        /// so code that reads it by index sees that order, not the order of the declarations.
        /// </summary>
        public static GameFeatureString SagaJackpot = new GameFeatureString("sloto-saga.jackpot-client");
        public static GameFeatureString TrophiesLobbyIndication = new GameFeatureString("trophies.lobby-indication");

        public static GameFeatureString WheelOfStarsV2 = new GameFeatureString("wheel-of-stars.feature");

        public static GameFeatureString TrophyMachineMaintenance = new GameFeatureString("ace-machine.trophy-machine-client-maintenance-mode");
        public static GameFeatureString LevelUpTooltip = new GameFeatureString("levels.level-up-tooltip");

        /// <summary>
        /// A "common." key like InnerCircle, ReferralInvite and ShortRefferralLink; the shared
        /// prefix does not tie them together in any way.
        /// </summary>
        public static GameFeatureString GdprShowDuringLoading = new GameFeatureString("common.gdpr-show-during-loading");

        public static GameFeatureString Show3HRPowerReminderTooltip = new GameFeatureString("3hr-power.reminder-tooltip");

        public static GameFeatureString ResponsibleGamingButton = new GameFeatureString("about-tab.responsible-gaming-button");

        public static GameFeatureString NewsFeedTriggerOnLogin = new GameFeatureString("news-feed.trigger-on-login");
        /// <summary>
        /// Shares its field name with GameFeature.DoubleMgap, but that member is an enum value of
        /// another type and is checked through the other provider method.
        /// </summary>
        public static GameFeatureString DoubleMgap = new GameFeatureString("mgap-service.double-spin");

        public static GameFeatureString InAppUpdateFromAssets = new GameFeatureString("inapps-service.update-from-assets");

        /// <summary>
        /// Two "stamp-card." keys, each listed in Features.
        /// </summary>
        public static GameFeatureString StampCardGoldenStampIndication = new GameFeatureString("stamp-card.golden-stamp-indication");
        public static GameFeatureString StampCardMiniGame = new GameFeatureString("stamp-card.mini-game");

        public static GameFeatureString SkuMania = new GameFeatureString("watermarks-mania.client-feature");

        public static GameFeatureString ShortRefferralLink = new GameFeatureString("common.referral-invite-short-link");

        /// <summary>
        /// SilverLionV2 and SilverLionExtraBenefitsIndication share the "tapping-game." prefix and
        /// are declared apart.
        /// </summary>
        public static GameFeatureString SilverLionV2 = new GameFeatureString("tapping-game.silver-lion");

        public static GameFeatureString WhammyMinigame = new GameFeatureString("xhunt.whammy-minigame-client-feature");

        /// <summary>
        /// The casino guard feature and its push notification switch: two keys under one prefix.
        /// </summary>
        public static GameFeatureString CasinoGuard = new GameFeatureString("casino-guard.client-feature");
        public static GameFeatureString CasinoGuardPushSwitch = new GameFeatureString("casino-guard.push-notification-switch");

        /// <summary>
        /// Saga, SagaOnlyIslands, SagaLobbyTimer and SagaJackpot make up the four "sloto-saga."
        /// keys.
        /// </summary>
        public static GameFeatureString Saga = new GameFeatureString("sloto-saga.client-feature");
        public static GameFeatureString SagaOnlyIslands = new GameFeatureString("sloto-saga.client-only-islands");

        public static GameFeatureString ShinyWand = new GameFeatureString("collectibles.shiny-wand-feature");

        public static GameFeatureString SagaLobbyTimer = new GameFeatureString("sloto-saga.client-lobbytimer");

        /// <summary>
        /// The string key for the internal purchase service. GameFeature.SlotoBucks is a separate
        /// numeric member with no link to this text.
        /// </summary>
        public static GameFeatureString SlotoBucks = new GameFeatureString("internal-purchase-service.sloto-bucks");

        public static GameFeatureString TelraniaRewardsAutoShow = new GameFeatureString("telrania-rewards.automatic-display-enabled");

        public static GameFeatureString Migration = new GameFeatureString("migration.enable-migration");

        public static GameFeatureString FeaturesManagement = new GameFeatureString("features-management.feature-enable");

        public static GameFeatureString PersonalOfferApiV3Enabled = new GameFeatureString("offers-service.po-api-v3-enabled");

        public static GameFeatureString SilverLionExtraBenefitsIndication = new GameFeatureString("tapping-game.silver-lion-extra-benefits-indication");

        public static GameFeatureString SweetToothFactoryPowerUp = new GameFeatureString("machine-sweet-tooth-factory.power-up");

        /// <summary>
        /// Four "quick-buy-offer." keys: the feature switch and three parts of its flow, each
        /// checked by its own id.
        /// </summary>
        public static GameFeatureString QuickBuyOffer = new GameFeatureString("quick-buy-offer.feature-enabled");
        public static GameFeatureString QuickBuyOfferInitScreen = new GameFeatureString("quick-buy-offer.init-screen");
        public static GameFeatureString QuickBuyOfferFastPurchase = new GameFeatureString("quick-buy-offer.fast-purchase");
        public static GameFeatureString QuickBuyOfferShowInWidgetPanel = new GameFeatureString("quick-buy-offer.show-in-widget-panel");

        public static GameFeatureString SlotoHeroes = new GameFeatureString("slotoheroes.feature-enable");

        public static GameFeatureString GrandSumoInnerCircle = new GameFeatureString("machine-grand-sumo.inner-circle-opening");

        public static GameFeatureString HiddenObjectsPauseFeature = new GameFeatureString("hidden-objects.pause-feature");
        public static GameFeatureString ElevatorMiniGameAsSku = new GameFeatureString("elevator-mini-game.as-sku");

        public static GameFeatureString HiddenObjectBulbIndicator = new GameFeatureString("hidden-objects.bulb-indicator");
        public static GameFeatureString HiddenObjectsAutoPoFeature = new GameFeatureString("hidden-objects.auto-po-feature");

        /// <summary>
        /// The id ends in a release label rather than the field's wording, so search for the string
        /// when tracing it on the server side.
        /// </summary>
        public static GameFeatureString CubsAndJoeysPremiumIndication = new GameFeatureString("machine-cubs-and-joeys.release-5");

        public static GameFeatureString SlotoStore = new GameFeatureString("sloto-store.feature-available");

        /// <summary>
        /// The keys the lobby refresh updates (099's GetUpdatedFeaturesExtender); their keys are not in the tree.
        /// </summary>
        public static GameFeatureString BeforeLevelPromoId = new GameFeatureString("before-level-promo.promo-id");
        /// <summary>
        /// Its enum counterpart is GameFeature.ShareButton, and the two types are queried through
        /// different IFeatureProvider methods.
        /// </summary>
        public static GameFeatureString ShareButtonId = new GameFeatureString("share-button.feature-available");

        /// <summary>
        /// Declared after every field it names because static initializers run top to bottom; moved
        /// above any of them, it would store null for that entry. It keeps the instances as they
        /// were when the type was initialized, so reassigning a field later leaves the old instance
        /// in the list. Every predefined key except None is in it, so a key added above and not
        /// added here will be missing from anything that walks this list.
        /// </summary>
        public static List<GameFeatureString> Features = new List<GameFeatureString>
        {
            InnerCircle,
            XHunt,
            LevelRushRally,
            ReferralInvite,
            CollectiblesStorageService,
            SlotoCardsV2,
            SlotoCardsSetAlbumCompletionViaBonus,
            HandleSetAlbumCompleteOffile,
            UnlockShinySets,
            AlbumRecompletion,
            AlbumRecompletionV2,
            Dashes,
            DashBank,
            DashMomentum,
            SuperDash,
            Go4It,
            MegaBonusShorterValues,
            WallTradeContainer,
            WallTrade,
            WallTradeSnake,
            WallTradeBlastGame,
            WallTradeDoorsGame,
            ContributiveBonus,
            LottoBonus3Balls,
            AceMachince,
            MergedAceChallenge,
            ShinyChallenge,
            ShinySlotoCityMiniGame,
            ShinyTVMiniGame,
            ShinyCelebrationsMiniGame,
            SlotoShowMiniGame,
            SlotoShowCastleMiniGame,
            SlotoShowMiniGameHoldOn,
            ComfortZoneBasedPuzzleGemsOffer,
            GoldenSpinFinalValues,
            HiddenObjectsExtraTime,
            ClanChallenges,
            ClanTournaments,
            ClanMascot,
            ClanMascotItemsPage,
            AdditionalGiftCards,
            HiddenObjectsBetIndicator,
            PlayerProfile,
            Inbox,
            Stash,
            Auctions,
            PriceDiscount,
            PriceDiscountButtonIndication,
            PriceDiscountBadgeIndication,
            HiddenObjectsHintOffer,
            HeroesMiniGamesFeatureAvailable,
            HeroesStandaloneMiniGamesFeatureAvailable,
            RewardedVideosPersonalized,
            Trophies,
            ShinyMinigameRecoveryAvailable,
            MachineSidePanels,
            IsPachinkoVipPlayer,
            IsPachinkoInnerCirclePlayer,
            MyDailyTreat,
            BetSystemVersion2,
            BlastOfferLoginTrigger,
            ClanBirthdayBanner,
            SocialLiftEmoji,
            SocialLiftOnFire,
            ClansAlbumMilestoneSetCompletion,
            MachinePlaylists,
            LottoBonusFacelift,
            OneRoomArenaScrolling,
            TimeBonusesApiMigration,
            CreateAndCollectWelcomeBonus,
            Stories,
            LevelMap,
            LanguageSelector,
            MultilanguageOnboarding,
            AdventuresJackpot,
            TrophiesLobbyIndication,
            WheelOfStarsV2,
            TrophyMachineMaintenance,
            LevelUpTooltip,
            ClansAlbumRecomplition,
            GdprShowDuringLoading,
            Show3HRPowerReminderTooltip,
            ResponsibleGamingButton,
            NewsFeedTriggerOnLogin,
            DoubleMgap,
            StampCardGoldenStampIndication,
            StampCardMiniGame,
            InAppUpdateFromAssets,
            SkuMania,
            ShortRefferralLink,
            SilverLionV2,
            WhammyMinigame,
            CasinoGuard,
            CasinoGuardPushSwitch,
            SlotoBucks,
            TelraniaRewardsAutoShow,
            Migration,
            FeaturesManagement,
            Saga,
            SagaOnlyIslands,
            ShinyWand,
            SagaLobbyTimer,
            PersonalOfferApiV3Enabled,
            SilverLionExtraBenefitsIndication,
            SweetToothFactoryPowerUp,
            QuickBuyOffer,
            QuickBuyOfferInitScreen,
            QuickBuyOfferFastPurchase,
            QuickBuyOfferShowInWidgetPanel,
            SlotoHeroes,
            GrandSumoInnerCircle,
            HiddenObjectsPauseFeature,
            ElevatorMiniGameAsSku,
            HiddenObjectsAutoPoFeature,
            HiddenObjectBulbIndicator,
            CubsAndJoeysPremiumIndication,
            SagaJackpot,
            SlotoStore,
            BeforeLevelPromoId,
            ShareButtonId,
        };
    }
}
