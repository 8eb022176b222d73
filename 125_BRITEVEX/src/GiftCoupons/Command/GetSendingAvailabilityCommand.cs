/*
 * Decides whether the player can send gift coupons of a given type, and if not, why. It loads the
 * shared stats model, fills in the sent count and limit, and exposes the result object as Result
 * before running checks, so later status changes land on the same object. The checks run in a
 * fixed order: no social profile, friends permission, no friends, no tradable cards for
 * FromOldAlbum coupons, then all friends already sent or the limit reached. Each later check runs
 * only while Status is still Allowed, so the first failing check decides the status, and the final
 * status and counts are logged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using Linq.Extras;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.Social.Friends;
using BRITEVEX.SlotoCardsV2.API.Tradable;
using SocialNetwork.Features;
using SocialNetwork.Permissions;
using XLog;

namespace BRITEVEX.GiftCoupons.Command
{
    [UsedImplicitly]
    public class GetSendingAvailabilityCommand : GiftCouponSafeEbCommand<GetSendingAvailabilityParams>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GetSendingAvailabilityCommand));

        private readonly IAllCouponsStatsModelStorage _couponsStatsStorage;
        private readonly ISocialFriendsCache _friendsCache;
        private readonly GenericCommandProxy _genericCommandProxy;
        private readonly IGameSession _gameSession;
        private readonly IPermissionsManager _permissionsManager;

        public GetSendingAvailabilityCommand(
            ResponseWithTopic responseWithTopic,
            ISocialFriendsCache friendsCache,
            IEventBusService busService,
            IAllCouponsStatsModelStorage couponsStatsStorage,
            GenericCommandProxy genericCommandProxy,
            IGameSession gameSession,
            IPermissionsManager permissionsManager
        ) : base(responseWithTopic, busService)
        {
            _friendsCache = friendsCache;
            _couponsStatsStorage = couponsStatsStorage;
            _genericCommandProxy = genericCommandProxy;
            _gameSession = gameSession;
            _permissionsManager = permissionsManager;
        }

        protected override async Task ProcessCommandInternal(GetSendingAvailabilityParams parameters)
        {
            CouponType type = parameters.Type;
            AllCouponsStatsModel statsModel = await _couponsStatsStorage.GetStatsModel();

            GetSendingAvailabilityResult result = new GetSendingAvailabilityResult
            {
                AlreadySend = statsModel.GetAlreadySend(type),
                SendLimit = statsModel.GetSendLimit(type),
            };
            // Assigned before the checks, so an exception in a later check, swallowed by the base
            // class, still leaves the counts visible in Result.
            Result = result;

            HandleNoSocialNetwork(result);

            if (result.Status == CouponSendingAvailabilityStatus.Allowed)
            {
                await HandleNoFriendsAccess(result);
            }

            if (result.Status == CouponSendingAvailabilityStatus.Allowed)
            {
                HandleNoFriends(result);
            }

            // The spare-card check applies only to FromOldAlbum coupons; other types skip it.
            if (type == CouponType.FromOldAlbum && result.Status == CouponSendingAvailabilityStatus.Allowed)
            {
                await HandleNoTradableCards(result);
            }

            if (result.Status == CouponSendingAvailabilityStatus.Allowed)
            {
                HandleSentToAllFriends(result, statsModel, type);
            }

            if (result.Status == CouponSendingAvailabilityStatus.Allowed)
            {
                result.Status = CouponSendingAvailabilityStatus.DontHave;
            }

            Log.Info(
                $"Sending gifts availability {type} already send {result.AlreadySend} and limit {result.SendLimit} result is {result.Status}");
        }

        /// <summary>
        /// Sets NoSn when the login mode has no social profile; because this is the first check,
        /// every later check is then skipped.
        /// </summary>
        private void HandleNoSocialNetwork(GetSendingAvailabilityResult result)
        {
            if (!_gameSession.LoginMode.HasSocialProfile)
            {
                Log.Info("No social network connected!");
                result.Status = CouponSendingAvailabilityStatus.NoSn;
            }
        }

        /// <summary>
        /// Any exception from the permission request is reported as NoConnection rather than
        /// NoFriendsAccess, and the permission result is not examined.
        /// </summary>
        private async Task HandleNoFriendsAccess(GetSendingAvailabilityResult result)
        {
            bool hasPermission;
            try
            {
                hasPermission = await _permissionsManager.HasPermissionAsync(Permission.Friends);
            }
            catch (Exception e)
            {
                result.Status = CouponSendingAvailabilityStatus.NoConnection;
                Log.Error("Got exception during facebook permission request!", e);
                return;
            }

            if (!hasPermission)
            {
                Log.Info("No friends permissions!");
                result.Status = CouponSendingAvailabilityStatus.NoFriendsAccess;
            }
        }

        private async Task HandleNoTradableCards(GetSendingAvailabilityResult result)
        {
            // The as-cast yields null when the proxy returns something other than a
            // TradableAlbumInfo array, and IsNullOrEmpty treats that the same as an empty array,
            // giving NoSpareCards.
            var tradableInfos = await _genericCommandProxy.Execute(
                "BRITEVEX.SlotoCardsV2",
                "GetTradableInfo", false) as TradableAlbumInfo[];
            if (tradableInfos.IsNullOrEmpty())
            {
                Log.Info("No tradable cards.");
                result.Status = CouponSendingAvailabilityStatus.NoSpareCards;
                return;
            }

            Log.Info($"Tradable model albums count {tradableInfos.Length}");
        }

        private void HandleNoFriends(GetSendingAvailabilityResult result)
        {
            // Only an empty friends list sets NoFriends; the list is fetched again in
            // HandleSentToAllFriends.
            if (_friendsCache.GetAllFriends().Length == 0)
            {
                Log.Info("No friends.");
                result.Status = CouponSendingAvailabilityStatus.NoFriends;
            }
        }

        private void HandleSentToAllFriends(GetSendingAvailabilityResult result, AllCouponsStatsModel statsModel,
            CouponType type)
        {
            // Cooldown is chosen when no cached friend is still allowed to receive this type, or
            // when the send limit is reached; for example, three friends who were each sent one
            // already leave zero allowed. The reset time comes from the stats model's
            // ExpirationTs.
            if (_friendsCache.GetAllFriends().Where(f => statsModel.IsAllowedToSend(type, f.Id)).ToArray().Length == 0
                || statsModel.IsSendLimitReached(type))
            {
                Log.Info("Sent to all friends, cooldown.");
                result.Status = CouponSendingAvailabilityStatus.Cooldown;
                result.CooldownResetTs = statsModel.ExpirationTs;
            }
        }
    }
}
