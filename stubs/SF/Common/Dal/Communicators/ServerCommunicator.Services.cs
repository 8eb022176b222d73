// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator), continued: the
// rest of the game's services that 083's UriResolver maps to stage_data service paths; each is on the game server's
// own address (an empty path) until a part that calls it needs another (the bundles service, whose call names no
// path of its own, is on "bundles").
namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator
    {
        public static readonly ServerCommunicator LegacyAuth = new ServerCommunicator(nameof(LegacyAuth), string.Empty);
        public static readonly ServerCommunicator Machines = new ServerCommunicator(nameof(Machines), string.Empty);
        public static readonly ServerCommunicator Infrastructure = new ServerCommunicator(nameof(Infrastructure), string.Empty);
        public static readonly ServerCommunicator Coupon = new ServerCommunicator(nameof(Coupon), string.Empty);
        public static readonly ServerCommunicator Collectibles = new ServerCommunicator(nameof(Collectibles), string.Empty);
        public static readonly ServerCommunicator JackPot = new ServerCommunicator(nameof(JackPot), string.Empty);
        public static readonly ServerCommunicator Adventures = new ServerCommunicator(nameof(Adventures), string.Empty);
        public static readonly ServerCommunicator Crafting = new ServerCommunicator(nameof(Crafting), string.Empty);
        public static readonly ServerCommunicator Promocode = new ServerCommunicator(nameof(Promocode), string.Empty);
        public static readonly ServerCommunicator Tutorial = new ServerCommunicator(nameof(Tutorial), string.Empty);
        public static readonly ServerCommunicator Clans = new ServerCommunicator(nameof(Clans), string.Empty);
        public static readonly ServerCommunicator ClansMatching = new ServerCommunicator(nameof(ClansMatching), string.Empty);
        public static readonly ServerCommunicator Wall = new ServerCommunicator(nameof(Wall), string.Empty);
        public static readonly ServerCommunicator WallTrade = new ServerCommunicator(nameof(WallTrade), string.Empty);
        public static readonly ServerCommunicator ClanChests = new ServerCommunicator(nameof(ClanChests), string.Empty);
        public static readonly ServerCommunicator UserMessages = new ServerCommunicator(nameof(UserMessages), string.Empty);
        public static readonly ServerCommunicator Promotions = new ServerCommunicator(nameof(Promotions), string.Empty);
        public static readonly ServerCommunicator SlotoClub = new ServerCommunicator(nameof(SlotoClub), string.Empty);
        public static readonly ServerCommunicator SlotoClubConfig = new ServerCommunicator(nameof(SlotoClubConfig), string.Empty);
        public static readonly ServerCommunicator Cashback = new ServerCommunicator(nameof(Cashback), string.Empty);
        public static readonly ServerCommunicator RestMessages = new ServerCommunicator(nameof(RestMessages), string.Empty);
        public static readonly ServerCommunicator UiConfiguration = new ServerCommunicator(nameof(UiConfiguration), string.Empty);
        public static readonly ServerCommunicator VipBox = new ServerCommunicator(nameof(VipBox), string.Empty);
        public static readonly ServerCommunicator MachinesService = new ServerCommunicator(nameof(MachinesService), string.Empty);
        public static readonly ServerCommunicator StampCards = new ServerCommunicator(nameof(StampCards), string.Empty);
        public static readonly ServerCommunicator ChoosePromo = new ServerCommunicator(nameof(ChoosePromo), string.Empty);
        public static readonly ServerCommunicator MiniGame = new ServerCommunicator(nameof(MiniGame), string.Empty);
        public static readonly ServerCommunicator BonusGame = new ServerCommunicator(nameof(BonusGame), string.Empty);
        public static readonly ServerCommunicator Contests = new ServerCommunicator(nameof(Contests), string.Empty);
        public static readonly ServerCommunicator Achievements = new ServerCommunicator(nameof(Achievements), string.Empty);
        public static readonly ServerCommunicator Bundles = new ServerCommunicator(nameof(Bundles), "bundles");
        public static readonly ServerCommunicator PersonalOffers = new ServerCommunicator(nameof(PersonalOffers), string.Empty);
        public static readonly ServerCommunicator Assets = new ServerCommunicator(nameof(Assets), string.Empty);
        public static readonly ServerCommunicator RestoreYourBalance = new ServerCommunicator(nameof(RestoreYourBalance), string.Empty);
        public static readonly ServerCommunicator PaymentPageTemplate = new ServerCommunicator(nameof(PaymentPageTemplate), string.Empty);
        public static readonly ServerCommunicator PiggyBank = new ServerCommunicator(nameof(PiggyBank), string.Empty);
        public static readonly ServerCommunicator ArenaRewards = new ServerCommunicator(nameof(ArenaRewards), string.Empty);
        public static readonly ServerCommunicator ExtraPicks = new ServerCommunicator(nameof(ExtraPicks), string.Empty);
        public static readonly ServerCommunicator MiniGameAfterPurchase = new ServerCommunicator(nameof(MiniGameAfterPurchase), string.Empty);
        public static readonly ServerCommunicator HiddenObjectTriggers = new ServerCommunicator(nameof(HiddenObjectTriggers), string.Empty);
        public static readonly ServerCommunicator HiddenObjectGame = new ServerCommunicator(nameof(HiddenObjectGame), string.Empty);
        public static readonly ServerCommunicator GlobalDataProtectionRegulation = new ServerCommunicator(nameof(GlobalDataProtectionRegulation), string.Empty);
        public static readonly ServerCommunicator ProgressMapCommunicator = new ServerCommunicator(nameof(ProgressMapCommunicator), string.Empty);
        public static readonly ServerCommunicator Carts = new ServerCommunicator(nameof(Carts), string.Empty);
        public static readonly ServerCommunicator SicBoCommunicator = new ServerCommunicator(nameof(SicBoCommunicator), string.Empty);
        public static readonly ServerCommunicator ChipsCommunicator = new ServerCommunicator(nameof(ChipsCommunicator), string.Empty);
        public static readonly ServerCommunicator RecoveryCommunicator = new ServerCommunicator(nameof(RecoveryCommunicator), string.Empty);
        public static readonly ServerCommunicator MobileRegistrationService = new ServerCommunicator(nameof(MobileRegistrationService), string.Empty);
        public static readonly ServerCommunicator OneRegistrationService = new ServerCommunicator(nameof(OneRegistrationService), string.Empty);
        public static readonly ServerCommunicator OneRegistrationConnectService = new ServerCommunicator(nameof(OneRegistrationConnectService), string.Empty);
        public static readonly ServerCommunicator FbRegistrationService = new ServerCommunicator(nameof(FbRegistrationService), string.Empty);
        public static readonly ServerCommunicator FbRegistrationConnectService = new ServerCommunicator(nameof(FbRegistrationConnectService), string.Empty);
        public static readonly ServerCommunicator LoginService = new ServerCommunicator(nameof(LoginService), string.Empty);
        public static readonly ServerCommunicator WelcomeBonusService = new ServerCommunicator(nameof(WelcomeBonusService), string.Empty);
        public static readonly ServerCommunicator PersonalJackpotsCommunicator = new ServerCommunicator(nameof(PersonalJackpotsCommunicator), string.Empty);
        public static readonly ServerCommunicator Heroes = new ServerCommunicator(nameof(Heroes), string.Empty);
        public static readonly ServerCommunicator Widgets = new ServerCommunicator(nameof(Widgets), string.Empty);
        public static readonly ServerCommunicator TimeMachineCommunicator = new ServerCommunicator(nameof(TimeMachineCommunicator), string.Empty);
        public static readonly ServerCommunicator TransactionService = new ServerCommunicator(nameof(TransactionService), string.Empty);
        public static readonly ServerCommunicator SlotoCardsBingo = new ServerCommunicator(nameof(SlotoCardsBingo), string.Empty);
        public static readonly ServerCommunicator Collections = new ServerCommunicator(nameof(Collections), string.Empty);
        public static readonly ServerCommunicator CalendarCommunicator = new ServerCommunicator(nameof(CalendarCommunicator), string.Empty);
        public static readonly ServerCommunicator LootBox = new ServerCommunicator(nameof(LootBox), string.Empty);
        public static readonly ServerCommunicator AlbumRecompletion = new ServerCommunicator(nameof(AlbumRecompletion), string.Empty);
        public static readonly ServerCommunicator Go4It = new ServerCommunicator(nameof(Go4It), string.Empty);
        public static readonly ServerCommunicator Eligibility = new ServerCommunicator(nameof(Eligibility), string.Empty);
        public static readonly ServerCommunicator AceMachine = new ServerCommunicator(nameof(AceMachine), string.Empty);
        public static readonly ServerCommunicator CollectiblesShiny = new ServerCommunicator(nameof(CollectiblesShiny), string.Empty);
        // The registration services of the Odnoklassniki and Vkontakte sign-ins (071, 072: register/mobile and
        // connect/mobile each), one path each on the game server.
        public static readonly ServerCommunicator OdnoklassnikiRegistrationService = new ServerCommunicator(nameof(OdnoklassnikiRegistrationService), "odnoklassniki");
        public static readonly ServerCommunicator VkontakteRegistrationService = new ServerCommunicator(nameof(VkontakteRegistrationService), "vkontakte");
        // The Apple sign-in's registration service (069: registration/ and connect/ calls), on its own path.
        public static readonly ServerCommunicator AppleSignInRegistrationService = new ServerCommunicator(nameof(AppleSignInRegistrationService), "applesignin");
        // The store service (108's payment page reset), on its own path.
        public static readonly ServerCommunicator Store = new ServerCommunicator(nameof(Store), "store");
        // The baccarat game service (035: games, games/guid/{guid} and its start, ignore and play calls), on its own path.
        public static readonly ServerCommunicator Baccarat = new ServerCommunicator(nameof(Baccarat), "baccarat");
        // The features management service (125/FeaturesManagement's active-features call), on its own path.
        public static readonly ServerCommunicator FeaturesManagement = new ServerCommunicator(nameof(FeaturesManagement), "features-management");
        // The machine playlists service (125/MachinePlaylists' users call), on its own path.
        public static readonly ServerCommunicator MachinePlaylists = new ServerCommunicator(nameof(MachinePlaylists), "machine-playlists");
        // The MFE slot orchestrator (065's mfe-status call), on its own path.
        public static readonly ServerCommunicator MfeSlot = new ServerCommunicator(nameof(MfeSlot), "mfe-slot");
        // The machine-as-a-service games (125/MAAS: its router's start-game call, then {gameId}/{pipe} on the game
        // service), each on its own path; the smart bets service's call names its own path (smart-bets/...).
        public static readonly ServerCommunicator MaasRouter = new ServerCommunicator(nameof(MaasRouter), "maas-router");
        public static readonly ServerCommunicator Maas = new ServerCommunicator(nameof(Maas), "maas");
        public static readonly ServerCommunicator SmartBets = new ServerCommunicator(nameof(SmartBets), string.Empty);
        // The pick game service (125/PickGame's progress, board and pick calls), on its own path.
        public static readonly ServerCommunicator PickGame = new ServerCommunicator(nameof(PickGame), "pick-game");
    }
}
