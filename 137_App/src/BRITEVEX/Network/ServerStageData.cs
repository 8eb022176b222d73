using System.Collections.Generic;
using DynamicConfig;
using SF.Common.Dal.Communicators;
using SF.Common.Settings;

namespace BRITEVEX.Network
{
    /// <summary>
    /// The program's stage data: where the game's services and assets are. The program runs against one
    /// game server, the settings' server:base_url. Each service that 083's UriResolver maps to a stage_data
    /// path is on that server, under the service's own path there (its ServerCommunicator's BaseUrl; most
    /// are at the root), and so are the other parts' services and media folders (OwnPaths) and the assets
    /// (AssetPaths; UriResolver reads them when it is made, and cannot be made without the assets map
    /// template). Written into the dynamic config when the container is built, for each key it does not
    /// already hold; nothing is written when the settings name no server.
    /// </summary>
    public static class ServerStageData
    {
        public const string BaseUrlKey = "server:base_url";

        /// <summary>The stage_data path of each service, as UriResolver maps them.</summary>
        public static readonly IReadOnlyDictionary<string, ServerCommunicator> ServicePaths = new Dictionary<string, ServerCommunicator>
        {
            { "stage_data:legacy_auth_path", ServerCommunicator.LegacyAuth },
            { "stage_data:video_slots_service_path", ServerCommunicator.Machines },
            { "stage_data:capi_server_path", ServerCommunicator.Infrastructure },
            { "stage_data:game_features_server_path", ServerCommunicator.FeatureSegmentation },
            { "stage_data:coupon_server_path", ServerCommunicator.Coupon },
            { "stage_data:collectibles_server_path", ServerCommunicator.Collectibles },
            { "stage_data:jackpot_server_path", ServerCommunicator.JackPot },
            { "stage_data:adventures_server_path", ServerCommunicator.Adventures },
            { "stage_data:crafting_server_path", ServerCommunicator.Crafting },
            { "stage_data:promocode_server_path", ServerCommunicator.Promocode },
            { "stage_data:tutorial_server_path", ServerCommunicator.Tutorial },
            { "stage_data:clans_server_path", ServerCommunicator.Clans },
            { "stage_data:clan_matching_server_path", ServerCommunicator.ClansMatching },
            { "stage_data:wall_server_path", ServerCommunicator.Wall },
            { "stage_data:wall_trade_server_path", ServerCommunicator.WallTrade },
            { "stage_data:clan_chests_server_path", ServerCommunicator.ClanChests },
            { "stage_data:user_messages_server_path", ServerCommunicator.UserMessages },
            { "stage_data:promotions_server_path", ServerCommunicator.Promotions },
            { "stage_data:sloto_club_server_path", ServerCommunicator.SlotoClub },
            { "stage_data:sloto_club_config_path", ServerCommunicator.SlotoClubConfig },
            { "stage_data:cashback_server_path", ServerCommunicator.Cashback },
            { "stage_data:rest_messages_server_path", ServerCommunicator.RestMessages },
            { "stage_data:ui_config_path", ServerCommunicator.UiConfiguration },
            { "stage_data:vip_box_service_path", ServerCommunicator.VipBox },
            { "stage_data:machines_service_path", ServerCommunicator.MachinesService },
            { "stage_data:stamp_cards_path", ServerCommunicator.StampCards },
            { "stage_data:choose_your_promo_service_path", ServerCommunicator.ChoosePromo },
            { "stage_data:minigame_service_path", ServerCommunicator.MiniGame },
            { "stage_data:bonuscore_service_path", ServerCommunicator.BonusGame },
            { "stage_data:contests_service_path", ServerCommunicator.Contests },
            { "stage_data:achievements_server_path", ServerCommunicator.Achievements },
            { "stage_data:bundles_server_path", ServerCommunicator.Bundles },
            { "stage_data:personal_offer_service_path", ServerCommunicator.PersonalOffers },
            { "stage_data:assets_service_path", ServerCommunicator.Assets },
            { "stage_data:ryb_service_path", ServerCommunicator.RestoreYourBalance },
            { "stage_data:payment_page_template_path", ServerCommunicator.PaymentPageTemplate },
            { "stage_data:piggy_bank_path", ServerCommunicator.PiggyBank },
            { "stage_data:arena_rewards_server_path", ServerCommunicator.ArenaRewards },
            { "stage_data:blast_payment_server_path", ServerCommunicator.ExtraPicks },
            { "stage_data:mgap_service", ServerCommunicator.MiniGameAfterPurchase },
            { "stage_data:hidden_object_triggers_path", ServerCommunicator.HiddenObjectTriggers },
            { "stage_data:hidden_object_game_path", ServerCommunicator.HiddenObjectGame },
            { "stage_data:global_data_protection_regulation_server_path", ServerCommunicator.GlobalDataProtectionRegulation },
            { "stage_data:progress_map_service_path", ServerCommunicator.ProgressMapCommunicator },
            { "stage_data:carts_service_path", ServerCommunicator.Carts },
            { "stage_data:sicBo_service_path", ServerCommunicator.SicBoCommunicator },
            { "stage_data:chips_service_path", ServerCommunicator.ChipsCommunicator },
            { "stage_data:recovery_service_path", ServerCommunicator.RecoveryCommunicator },
            { "stage_data:mobile_registration_service_path", ServerCommunicator.MobileRegistrationService },
            { "stage_data:one_registration_service_path", ServerCommunicator.OneRegistrationService },
            { "stage_data:one_registration_service_connect_path", ServerCommunicator.OneRegistrationConnectService },
            { "stage_data:fb_registration_service_path", ServerCommunicator.FbRegistrationService },
            { "stage_data:fb_registration_service_connect_path", ServerCommunicator.FbRegistrationConnectService },
            // The Odnoklassniki and Vkontakte registration services (their host resolvers' keys; not in UriResolver).
            { "stage_data:odnoklassniki_registration_service_path", ServerCommunicator.OdnoklassnikiRegistrationService },
            { "stage_data:vkontakte_registration_service_path", ServerCommunicator.VkontakteRegistrationService },
            // The Apple sign-in's registration service (069's register and connect calls; not in UriResolver).
            { "stage_data:applesignin_registration_service_path", ServerCommunicator.AppleSignInRegistrationService },
            { "stage_data:login_service_path", ServerCommunicator.LoginService },
            // The login service's second version (030's login and refresh calls), on the same service.
            { "stage_data:login_service_path_v2", ServerCommunicator.LoginService },
            { "stage_data:welcome_bonus_service_path", ServerCommunicator.WelcomeBonusService },
            { "stage_data:personal_jackpots_service_path", ServerCommunicator.PersonalJackpotsCommunicator },
            { "stage_data:heroes_server_path", ServerCommunicator.Heroes },
            { "stage_data:widgets_server_path", ServerCommunicator.Widgets },
            { "stage_data:timemachine_server_path", ServerCommunicator.TimeMachineCommunicator },
            { "stage_data:transaction_service_path", ServerCommunicator.TransactionService },
            { "stage_data:sloto_cards_bingo_service_path", ServerCommunicator.SlotoCardsBingo },
            { "stage_data:collections_server_path", ServerCommunicator.Collections },
            { "stage_data:calendar_service_path", ServerCommunicator.CalendarCommunicator },
            { "stage_data:installation_tracking_service_path", ServerCommunicator.InstallationTrackingService },
            { "stage_data:loot_box_service_path", ServerCommunicator.LootBox },
            { "stage_data:album_recompletion_server_path", ServerCommunicator.AlbumRecompletion },
            { "stage_data:go_4_it_service_path", ServerCommunicator.Go4It },
            { "stage_data:eligibility_service_path", ServerCommunicator.Eligibility },
            { "stage_data:ace_machine_service_path", ServerCommunicator.AceMachine },
            { "stage_data:collectibles_shiny_service_path", ServerCommunicator.CollectiblesShiny },
            // The baccarat game service (035's BaccaratApi builds its communicator from this key; not in UriResolver).
            { "stage_data:baccarat_service_path", ServerCommunicator.Baccarat },
            // The store service (108's payment page reset; not in UriResolver).
            { "stage_data:store_service_path", ServerCommunicator.Store },
            // 125's player data services (not in UriResolver): the coin balance, the level, missions, mission boosters,
            // time challenges and challenge points.
            { "stage_data:user_score_service_path", ServerCommunicator.UserScore },
            { "stage_data:level_up_server_path", ServerCommunicator.LevelUp },
            { "stage_data:missions_service_path", ServerCommunicator.Missions },
            { "stage_data:mission_boosters_service_path", ServerCommunicator.MissionBoosters },
            { "stage_data:time_challenges_service_path", ServerCommunicator.TimeChallenges },
            { "stage_data:challenges_points_server_path", ServerCommunicator.ChallengesPoints },
            // The features management service (125/FeaturesManagement builds its communicator from this key; not in UriResolver).
            { "stage_data:features_management_service_path", ServerCommunicator.FeaturesManagement },
            // The internal purchase service (125/SecondCurrency's balances and purchases; not in UriResolver).
            { "stage_data:ips_server_path", ServerCommunicator.InternalPurchaseService },
            // The board games and game tokens services (122's board API; not in UriResolver).
            { "stage_data:board_games_service_path", ServerCommunicator.BoardGames },
            { "stage_data:game_tokens_path", ServerCommunicator.GameTokens },
            // The machine playlists service (125/MachinePlaylists builds its communicator from this key; not in UriResolver).
            { "stage_data:machine_playlists_service_path", ServerCommunicator.MachinePlaylists },
            // The timed events' services (044's communal jackpot, 125's level rush, daily treats and level map; not in UriResolver).
            { "stage_data:communal_jackpot_service_path", ServerCommunicator.CommunalJackpot },
            { "stage_data:level_rush_service_path", ServerCommunicator.LevelRush },
            { "stage_data:daily_treats_service_path", ServerCommunicator.DailyTreats },
            { "stage_data:level_map_service_path", ServerCommunicator.LevelMap },
            // 065's MFE slot status and 125/MAAS's router, game and smart bets services (not in UriResolver).
            { "stage_data:mfe_slot_path", ServerCommunicator.MfeSlot },
            { "stage_data:router_service_path", ServerCommunicator.MaasRouter },
            { "stage_data:maas_service_path", ServerCommunicator.Maas },
            { "stage_data:smart_bets_service_path", ServerCommunicator.SmartBets },
            // The pick game service (125/PickGame's API builds its communicator from this key; not in UriResolver).
            { "stage_data:pick_game_service_path", ServerCommunicator.PickGame },
        };

        /// <summary>
        /// The stage_data path of each service and asset folder that a part's API or service builds its communicator
        /// from or reads an address from, with no ServerCommunicator of its own: not in UriResolver, and the tree names
        /// none of these paths, so each is named here after its key.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> OwnPaths = new Dictionary<string, string>
        {
            // 026's age consent service and its support links.
            { "stage_data:age_consent_service_path", "age_consent" },
            { "stage_data:customer_support", "customer_support" },
            { "stage_data:customer_support_form", "customer_support/form" },
            // 040-042's and 123's clans services: the clans (second version), their challenges, mascot and tournaments.
            { "stage_data:clans_service_path_v2", "clans" },
            { "stage_data:clan_challenges_server_path", "clan_challenges" },
            { "stage_data:clans_mascot_server_path", "clans_mascot" },
            { "stage_data:clans_tournaments_server_path", "clans_tournaments" },
            // 123's and 125's collectibles: the players' stored cards and the cards' images.
            { "stage_data:collectibles_storage_service_path", "collectibles_storage" },
            { "stage_data:collectibles_image_path", "collectibles/images" },
            // 125's Dashes: super challenges, regular challenges, bank and momentum.
            { "stage_data:dashes_service_path", "dashes" },
            { "stage_data:challenges_service_path", "challenges" },
            { "stage_data:dashes_bank_service_path", "dashes_bank" },
            { "stage_data:dashes_momentum_service_path", "dashes_momentum" },
            // The players' profiles (082's language, 127's profile; 125's player profile).
            { "stage_data:user_profile_service_path", "user_profile" },
            { "stage_data:player_profile_service_path", "player_profile" },
            // 125's feature services.
            { "stage_data:auctions_service_path", "auctions" },
            { "stage_data:casino_guard_service_path", "casino_guard" },
            { "stage_data:milestone_service_path", "milestones" },
            { "stage_data:mystery_bonus_service_path", "mystery_bonus" },
            { "stage_data:pachinko_service_path", "pachinko" },
            { "stage_data:saga_service_path", "saga" },
            { "stage_data:saga_jackpot_reward_rules_service_path", "saga_jackpot_reward_rules" },
            { "stage_data:sku_mania_service_path", "sku_mania" },
            { "stage_data:slotoheroes_service_path", "slotoheroes" },
            { "stage_data:stories_service_path", "stories" },
            { "stage_data:taps_game_service_path", "taps_game" },
            { "stage_data:xhunt_service_path", "xhunt" },
            // 052's game settings, 093's progressive jackpot, 098's rewarded videos, 111's trophies, 114's wheel of stars.
            { "stage_data:game_settings_service_path", "game_settings" },
            { "stage_data:progressive_jackpot_path", "progressive_jackpot" },
            { "stage_data:rewarded_videos_service_path", "rewarded_videos" },
            { "stage_data:trophies_service_path", "trophies" },
            { "stage_data:wheel_of_stars_service_path", "wheel_of_stars" },
            // Media folders: 125's and 128's media, 130's heroes videos, 125's stamp cards videos.
            { "stage_data:media_folder_path", "media" },
            { "stage_data:heroes_videos_path", "heroes/videos" },
            { "stage_data:stamp_cards_videos_path", "stamp_cards/videos" },
        };

        public static void Apply(DynamicConfigStore dynamicConfig, ApplicationSettingsProvider settings)
        {
            var baseUrl = settings.GetString(BaseUrlKey);
            if (string.IsNullOrEmpty(baseUrl))
            {
                return;
            }
            foreach (var servicePath in ServicePaths)
            {
                SetIfAbsent(dynamicConfig, servicePath.Key, Join(baseUrl, servicePath.Value.BaseUrl));
            }
            foreach (var ownPath in OwnPaths)
            {
                SetIfAbsent(dynamicConfig, ownPath.Key, Join(baseUrl, ownPath.Value));
            }
            foreach (var assetPath in AssetPaths(Join(baseUrl, null)))
            {
                SetIfAbsent(dynamicConfig, assetPath.Key, assetPath.Value);
            }
        }

        /// <summary>
        /// The assets on the game server: the data path is its root and the other paths are under it; the
        /// icon and background templates take {0} the resolution and {1} the game id, the assets map
        /// templates {0} the resolution, {1} the assets version and {2} the locale.
        /// </summary>
        private static IDictionary<string, string> AssetPaths(string server)
        {
            return new Dictionary<string, string>
            {
                { "stage_data:data_path", server },
                { "stage_data:icons_path", "icons/{0}/{1}.png" },
                { "stage_data:machine_unlock_background_path", "unlock_backgrounds/{0}/{1}.png" },
                { "stage_data:remote_resources_path", "remote_resources/" },
                { "stage_data:assets_map_path", server + "assets_map/{0}/{1}" },
                { "stage_data:assets_map_path_localized", server + "assets_map/{0}/{1}/{2}" }
            };
        }

        private static void SetIfAbsent(DynamicConfigStore dynamicConfig, string key, string value)
        {
            if (!dynamicConfig.TryGet(key, out string _))
            {
                dynamicConfig.Set(key, value);
            }
        }

        /// <summary>The server's address and a path on it, ending with '/' as UriResolver appends to it.</summary>
        private static string Join(string baseUrl, string path)
        {
            var url = baseUrl.TrimEnd('/') + "/";
            return string.IsNullOrEmpty(path) ? url : url + path.Trim('/') + "/";
        }
    }
}
