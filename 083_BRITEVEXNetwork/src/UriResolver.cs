/*
 * Builds URLs from dynamic config values. Resolve maps an RPC address to a per-communicator config
 * key that holds the service base path, and reads that key on each call. The asset, icon, resource
 * and data methods append to paths computed once in the constructor from the data path, the
 * resolution folder and the asset settings. Every method except Resolve appends "?cache_id=" plus
 * the configured cache id, so changing that id changes every asset URL. ResPath, the resolution
 * folder, is the screen height with HD or DX appended according to the device's resource-format
 * flags.
 */
using System;
using System.Collections.Generic;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using DynamicConfig;
using SF.Common;
using SF.Common.Dal.Communicators;
using SF.Common.Env;
using SF.Common.Model;
using SF.Common.Screen;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Contracts;

namespace BRITEVEX.Network
{
    public class UriResolver : IApiUriResolver, IAssetsUrlResolver
    {
        /// <summary>
        /// The screen height plus an optional suffix, such as "1080HD" for height 1080 with the HD
        /// flag.
        /// </summary>
        public readonly string ResPath;
        /// <summary>
        /// The "external/" folder under the zip path.
        /// </summary>
        public readonly string AssetsPath;
        /// <summary>
        /// Ends with "/", so ResolveAssetsMap appends the platform folder directly.
        /// </summary>
        public readonly string AssetsMapPath;

        private readonly IDynamicConfig _dynamicConfig;
        private readonly IDeviceInfo _deviceInfo;
        private readonly string _dataPath;
        /// <summary>
        /// A format template that gets {0} ResPath and {1} game id, prefixed with the data path.
        /// </summary>
        private readonly string _iconPath;
        /// <summary>
        /// Uses the same template pattern as the icon path.
        /// </summary>
        private readonly string _machineUnlockBackgroundPath;
        /// <summary>
        /// Always ends with "/" after ResPath, so callers append relative file names directly.
        /// </summary>
        private readonly string _zipPath;
        /// <summary>
        /// Read once at construction and shared by every asset URL.
        /// </summary>
        private readonly string _cacheId;

        /// <summary>
        /// Each value is a config key, not a URL, and Resolve reads it at call time. A communicator
        /// missing from this table must carry its own BaseUrl. The initializer calls Add, so a
        /// repeated key makes construction throw ArgumentException.
        /// </summary>
        private readonly Dictionary<IServerCommunicator, string> _servicePath = new Dictionary<IServerCommunicator, string>
        {
            { ServerCommunicator.LegacyAuth, "stage_data:legacy_auth_path" },
            { ServerCommunicator.Machines, "stage_data:video_slots_service_path" },
            { ServerCommunicator.Infrastructure, "stage_data:capi_server_path" },
            { ServerCommunicator.FeatureSegmentation, "stage_data:game_features_server_path" },
            { ServerCommunicator.Coupon, "stage_data:coupon_server_path" },
            { ServerCommunicator.Collectibles, "stage_data:collectibles_server_path" },
            { ServerCommunicator.JackPot, "stage_data:jackpot_server_path" },
            { ServerCommunicator.Adventures, "stage_data:adventures_server_path" },
            { ServerCommunicator.Crafting, "stage_data:crafting_server_path" },
            { ServerCommunicator.Promocode, "stage_data:promocode_server_path" },
            { ServerCommunicator.Tutorial, "stage_data:tutorial_server_path" },
            { ServerCommunicator.Clans, "stage_data:clans_server_path" },
            { ServerCommunicator.ClansMatching, "stage_data:clan_matching_server_path" },
            { ServerCommunicator.Wall, "stage_data:wall_server_path" },
            { ServerCommunicator.WallTrade, "stage_data:wall_trade_server_path" },
            { ServerCommunicator.ClanChests, "stage_data:clan_chests_server_path" },
            { ServerCommunicator.UserMessages, "stage_data:user_messages_server_path" },
            { ServerCommunicator.Promotions, "stage_data:promotions_server_path" },
            { ServerCommunicator.SlotoClub, "stage_data:sloto_club_server_path" },
            { ServerCommunicator.SlotoClubConfig, "stage_data:sloto_club_config_path" },
            { ServerCommunicator.Cashback, "stage_data:cashback_server_path" },
            { ServerCommunicator.RestMessages, "stage_data:rest_messages_server_path" },
            { ServerCommunicator.UiConfiguration, "stage_data:ui_config_path" },
            { ServerCommunicator.VipBox, "stage_data:vip_box_service_path" },
            { ServerCommunicator.MachinesService, "stage_data:machines_service_path" },
            { ServerCommunicator.StampCards, "stage_data:stamp_cards_path" },
            { ServerCommunicator.ChoosePromo, "stage_data:choose_your_promo_service_path" },
            { ServerCommunicator.MiniGame, "stage_data:minigame_service_path" },
            { ServerCommunicator.BonusGame, "stage_data:bonuscore_service_path" },
            { ServerCommunicator.Contests, "stage_data:contests_service_path" },
            { ServerCommunicator.Achievements, "stage_data:achievements_server_path" },
            { ServerCommunicator.Bundles, "stage_data:bundles_server_path" },
            { ServerCommunicator.PersonalOffers, "stage_data:personal_offer_service_path" },
            { ServerCommunicator.Assets, "stage_data:assets_service_path" },
            { ServerCommunicator.RestoreYourBalance, "stage_data:ryb_service_path" },
            { ServerCommunicator.PaymentPageTemplate, "stage_data:payment_page_template_path" },
            { ServerCommunicator.PiggyBank, "stage_data:piggy_bank_path" },
            { ServerCommunicator.ArenaRewards, "stage_data:arena_rewards_server_path" },
            { ServerCommunicator.ExtraPicks, "stage_data:blast_payment_server_path" },
            { ServerCommunicator.MiniGameAfterPurchase, "stage_data:mgap_service" },
            { ServerCommunicator.HiddenObjectTriggers, "stage_data:hidden_object_triggers_path" },
            { ServerCommunicator.HiddenObjectGame, "stage_data:hidden_object_game_path" },
            { ServerCommunicator.GlobalDataProtectionRegulation, "stage_data:global_data_protection_regulation_server_path" },
            { ServerCommunicator.ProgressMapCommunicator, "stage_data:progress_map_service_path" },
            { ServerCommunicator.Carts, "stage_data:carts_service_path" },
            { ServerCommunicator.SicBoCommunicator, "stage_data:sicBo_service_path" },
            { ServerCommunicator.ChipsCommunicator, "stage_data:chips_service_path" },
            { ServerCommunicator.RecoveryCommunicator, "stage_data:recovery_service_path" },
            { ServerCommunicator.MobileRegistrationService, "stage_data:mobile_registration_service_path" },
            { ServerCommunicator.OneRegistrationService, "stage_data:one_registration_service_path" },
            { ServerCommunicator.OneRegistrationConnectService, "stage_data:one_registration_service_connect_path" },
            { ServerCommunicator.FbRegistrationService, "stage_data:fb_registration_service_path" },
            { ServerCommunicator.FbRegistrationConnectService, "stage_data:fb_registration_service_connect_path" },
            { ServerCommunicator.LoginService, "stage_data:login_service_path" },
            { ServerCommunicator.WelcomeBonusService, "stage_data:welcome_bonus_service_path" },
            { ServerCommunicator.PersonalJackpotsCommunicator, "stage_data:personal_jackpots_service_path" },
            { ServerCommunicator.Heroes, "stage_data:heroes_server_path" },
            { ServerCommunicator.Widgets, "stage_data:widgets_server_path" },
            { ServerCommunicator.TimeMachineCommunicator, "stage_data:timemachine_server_path" },
            { ServerCommunicator.TransactionService, "stage_data:transaction_service_path" },
            { ServerCommunicator.SlotoCardsBingo, "stage_data:sloto_cards_bingo_service_path" },
            { ServerCommunicator.Collections, "stage_data:collections_server_path" },
            { ServerCommunicator.CalendarCommunicator, "stage_data:calendar_service_path" },
            { ServerCommunicator.InstallationTrackingService, "stage_data:installation_tracking_service_path" },
            { ServerCommunicator.LootBox, "stage_data:loot_box_service_path" },
            { ServerCommunicator.AlbumRecompletion, "stage_data:album_recompletion_server_path" },
            { ServerCommunicator.Go4It, "stage_data:go_4_it_service_path" },
            { ServerCommunicator.Eligibility, "stage_data:eligibility_service_path" },
            { ServerCommunicator.AceMachine, "stage_data:ace_machine_service_path" },
            { ServerCommunicator.CollectiblesShiny, "stage_data:collectibles_shiny_service_path" }
        };

        /// <summary>
        /// ResPath must be set before the zip path and the map path, because both embed it.
        /// </summary>
        public UriResolver(IDynamicConfig dynamicConfig, ScreenSettings screenSettings, IDeviceInfo deviceInfo, IDownloadAssetsSettings downloadAssetsSettings, IAssetsLocaleReader assetsLocaleReader)
        {
            _cacheId = dynamicConfig.Get<string>("other:assets_cache_id");
            _dynamicConfig = dynamicConfig;
            _deviceInfo = deviceInfo;
            ResPath = $"{screenSettings.ResolutionHeight}";
            // HD is tested first, so a device with both HD and DX flags gets "HD". For example,
            // height 720 with both flags gives "720HD", and with neither flag gives "720".
            if ((deviceInfo.ResourceFormat & DeviceInfoResourcesFormats.HD) == DeviceInfoResourcesFormats.HD)
            {
                ResPath += "HD";
            }
            else if ((deviceInfo.ResourceFormat & DeviceInfoResourcesFormats.DX) == DeviceInfoResourcesFormats.DX)
            {
                ResPath += "DX";
            }
            // Paths are joined without separators, so config values must carry their own slashes.
            // For example, data "D/" with remote "res/" and ResPath "1080HD" gives the zip path
            // "D/res/1080HD/".
            _dataPath = dynamicConfig.Get<string>("stage_data:data_path");
            _iconPath = _dataPath + dynamicConfig.Get<string>("stage_data:icons_path");
            _machineUnlockBackgroundPath = _dataPath + dynamicConfig.Get<string>("stage_data:machine_unlock_background_path");
            _zipPath = _dataPath + dynamicConfig.Get<string>("stage_data:remote_resources_path") + ResPath + "/";
            AssetsPath = _zipPath + "external/";
            // With no locale, the unlocalized template gets {0} ResPath and {1} the remote asset
            // version. Returning here is fine, because every other field is already set.
            if (string.IsNullOrEmpty(assetsLocaleReader.AssetsLocale))
            {
              AssetsMapPath = string.Format(dynamicConfig.Get<string>("stage_data:assets_map_path"), ResPath, downloadAssetsSettings.RemoteAssetsVersion) + "/";
              return;
            }
            // Any exception in this block sends control to the catch. Examples are a
            // FormatException from a placeholder above {2} or an ArgumentNullException from a null
            // template.
            try
            {
                // The localized template also gets {2}, the locale.
                AssetsMapPath = string.Format(dynamicConfig.Get<string>("stage_data:assets_map_path_localized"), ResPath, downloadAssetsSettings.RemoteAssetsVersion, assetsLocaleReader.AssetsLocale) + "/";
            }
            catch (Exception)
            {
                // On failure, fall back to the unlocalized map template with {0} resolution and
                // {1} asset version.
                AssetsMapPath = string.Format(dynamicConfig.Get<string>("stage_data:assets_map_path"), ResPath, downloadAssetsSettings.RemoteAssetsVersion) + "/";
            }

        }

        /// <summary>
        /// A table entry takes priority over the communicator's BaseUrl. The base path and
        /// RpcMethod are joined directly: "svc/" with "get_x.do" gives "svc/get_x.do". With neither
        /// source available, the call throws NotImplementedException.
        /// </summary>
        public virtual string Resolve(RpcAddress rpcAddress)
        {
            if (_servicePath.TryGetValue(rpcAddress.ServerCommunicator, out var serverKey))
            {
                return _dynamicConfig.Get<string>(serverKey) + rpcAddress.RpcMethod;
            }

            if (!string.IsNullOrEmpty(rpcAddress.ServerCommunicator.BaseUrl))
            {
                return rpcAddress.ServerCommunicator.BaseUrl + rpcAddress.RpcMethod;
            }

            throw new NotImplementedException("Create ServerCommunicator using IServerCommunicatorBuilder with correct BaseUrl");
        }

        /// <summary>
        /// A template "icons/{0}/{1}.png" with ResPath "1080HD" and game id 42 gives
        /// "icons/1080HD/42.png", plus the data prefix and the cache id.
        /// </summary>
        public string ResolveIcon(int gameId)
        {
            return string.Format(_iconPath, ResPath, gameId) + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// The file name is taken relative to the resolution-specific zip folder.
        /// </summary>
        public string ResolveResource(string resourceFile)
        {
            return _zipPath + resourceFile + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// Resource 7 at version "3" gives the zip path plus "slots/game7/3/assets.json", then the
        /// cache id.
        /// </summary>
        public string ResolveResourceV3(int resourceId, string resourceVersion)
        {
            return _zipPath + "slots/game" + resourceId + "/" + resourceVersion + "/assets.json?cache_id=" + _cacheId;
        }

        /// <summary>
        /// Like the overload above, with a locale folder between the version and assets.json.
        /// </summary>
        public string ResolveResourceV3(int resourceId, string resourceVersion, string locale)
        {
           return _zipPath + "slots/game" + resourceId + "/" + resourceVersion + "/" + locale + "/assets.json?cache_id=" + _cacheId;
        }

        public string ResolveAssets(string resourceFile)
        {
            return AssetsPath + resourceFile + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// The platform folder is the device's store platform name in lower case, placed between
        /// the map path and the file.
        /// </summary>
        public string ResolveAssetsMap(string resourceFile)
        {
            return AssetsMapPath + _deviceInfo.ServerPlatformType.ToStorePlatform().ToLower() + "/" + resourceFile + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// Game assets sit directly under "slots/", with no per-game folder added.
        /// </summary>
        public string ResolveGameAssets(string resourceFile)
        {
            return _zipPath + "slots/" + resourceFile + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// Formats the background template with ResPath and game id, the same way as icons.
        /// </summary>
        public string ResolveMachineUnlockBackground(int gameId)
        {
            return string.Format(_machineUnlockBackgroundPath, ResPath, gameId) + "?cache_id=" + _cacheId;
        }

        /// <summary>
        /// The path is appended straight to the data path, so it must not start with a duplicate
        /// slash.
        /// </summary>
        public string ResolveDataPath(string path)
        {
            return _dataPath + path + "?cache_id=" + _cacheId;
        }
    }
}
