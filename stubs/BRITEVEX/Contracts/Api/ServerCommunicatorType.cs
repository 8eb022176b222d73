// Stand-in for the framework's communicator kinds (BRITEVEX.Contracts.Api.ServerCommunicatorType) that
// IServerCommunicatorBuilder.Build is asked for; Common, the default, is first.
namespace BRITEVEX.Contracts.Api
{
    public enum ServerCommunicatorType
    {
        Common,
        Simple,
        Main,
        ClientApi,
        Coupon,
        Composite,
        /// <summary>A service on the internet whose answers are the data itself (the login service).</summary>
        InternetCommunicator,
        /// <summary>The device registration service.</summary>
        RegistrationService,
        General,
        HttpRegional,
        /// <summary>A REST service (071's Odnoklassniki register and connect calls).</summary>
        Rest,
        /// <summary>A service of the mobile clients (072's Vkontakte register and connect calls).</summary>
        Mobile,
        /// <summary>A data access service (070's Facebook register and connect calls).</summary>
        Dalc,
        /// <summary>A service that keeps no session of its own (069's Apple sign-in register and connect calls).</summary>
        Stateless,
        /// <summary>A file service (108's store service, which resets payment pages).</summary>
        FileServer,
        /// <summary>A service of the game's UGS backend (035's baccarat service).</summary>
        UGS,
        /// <summary>A service inside the game's back end (026's age consent answers).</summary>
        Internal,
        /// <summary>A stage service that asks for credentials only in development (082's language save).</summary>
        StageFilterCredentialsInDev,
        /// <summary>A service of its own, at the address its stage data path gives (125's SkuMania service).</summary>
        Custom,
        /// <summary>A service that is called with the player's session (125/FeaturesManagement's active features).</summary>
        Authenticated,
        /// <summary>The internal purchase service over HTTP (125's second currency balances and purchases).</summary>
        IpsHttp,
        /// <summary>A static file on a file host (124's default machines list).</summary>
        StaticFile,
        /// <summary>A service on HTTPS that takes the session token in a header (127's profile service).</summary>
        Https,
        /// <summary>The level service (125's UserInfo level info and level-up calls).</summary>
        Seoinsights,
        /// <summary>A service with the default settings, as Common (125's missions service).</summary>
        Defaults,
        /// <summary>A service whose address is a stage_data path, as Common (125's mission boosters service).</summary>
        StageData,
        /// <summary>A game API service, as Common (125's time challenges service).</summary>
        GameApi,
        /// <summary>A service on the stage's own path (125's coupon create and collect calls).</summary>
        Staging,
        /// <summary>A service whose address is a stage_data path, as StageData (122's board games service).</summary>
        Stage,
        /// <summary>A service of the game's own back end reached by its config key (131's feature unlock levels).</summary>
        Generic,
        /// <summary>A service with the default settings, as Common (130's tutorials service).</summary>
        Default,
        /// <summary>The second version of a service, on the same path (130's tutorials state and proceed calls).</summary>
        V2,
        /// <summary>A public service of the game's back end (125's player profile service).</summary>
        PublicService,
        /// <summary>A private service of the player's own data (125/DashPoints' points-bar state).</summary>
        Private,
        /// <summary>A service of the second framework version, at its stage data path (125's machine playlists service).</summary>
        FrameworkV2,
        /// <summary>A service whose address is an editable stage data path (040's clan challenges service).</summary>
        Editable,
        /// <summary>A service of the achievements' progress back end, at its stage data path (125's mystery bonus service).</summary>
        AchievementsProgress,
        /// <summary>A service over HTTP at its stage data path, as Common (044's communal jackpot service).</summary>
        Http,
        /// <summary>The card collectibles storage service (125/AlbumRecompletion's duplicates conversion calls).</summary>
        CollectiblesStorage,
        /// <summary>A service called with the player's session (125/AlbumRecompletion's new album round call).</summary>
        WithUserSession,
        /// <summary>A service of the game world, at its stage data path, as Common (125's daily treats service).</summary>
        World,
        /// <summary>A service of the main platform that is called with the player's id, as Common (125's level rush service).</summary>
        MainPlatformWithUserId,
        Service,
        Application,
        CommonCollectibles,
        Secondary,
        /// <summary>A service with the default settings, as Common (125's level map service).</summary>
        Standard,
        /// <summary>A service at its stage data path, as Common (042's tournament reward collect).</summary>
        StageServer,
        /// <summary>The shiny album service, at its stage data path, as Common (125/ShinyChallenge's milestones call).</summary>
        Shiny,
        /// <summary>A service that answers JSON at its stage data path, as Common (125/SlotoStore's payment pages).</summary>
        Json,
        /// <summary>A service at its stage data path, as StageServer (041's mascot service).</summary>
        PB = StageServer,
        Cloud,
        MachinesBackup,
        /// <summary>The SlotoHeroes service at its stage data path, as Common (125/SlotoHeroes's watermark confirms).</summary>
        SlotoHeroesServer,
        WebSocket,
        /// <summary>A versioned (v2) REST service whose error answers carry the service's code (123's clans).</summary>
        Versioned,
        /// <summary>A service on the game's API domain at its stage data path, as Common (125/Stories' story service).</summary>
        ApiDomain,
        /// <summary>A content delivery service at its stage data path, as Common (125/Auctions' service and animation files).</summary>
        CDN,
        Dynamic,
        /// <summary>The hunt's service at its stage data path, as Common (125/XHunt's chase service).</summary>
        XHunt,
        /// <summary>A service named a mockup, at its stage data path, as Common (125/LevelRushRally's challenge service).</summary>
        Mockup,
        /// <summary>125/Dashes' services at their stage data paths, as Common: momentum, regular and super challenges.</summary>
        OldMomentum,
        NetworkStandard,
        SfManagedService,
        DefaultServer = Default
    }
}
