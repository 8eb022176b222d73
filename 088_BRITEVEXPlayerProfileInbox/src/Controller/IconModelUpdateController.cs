/*
 * Keeps the inbox icon's summary (gift count, promo-code, special, cashback and video-ad flags)
 * current and publishes it on the "Inbox" channel as "InboxIconModelUpdated". Event-bus messages
 * about the icon being ready, gift counts and promo votes re-fetch the profile inbox page and
 * inject it into the shared inbox model provider. Feature and bonus changes refresh bonuses in
 * that provider, then rebuild and publish the icon model. Collecting a gift only marks the data
 * stale, and the re-fetch happens when the inbox closes. Rewarded-ad updates patch the cached
 * model in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.API;
using BRITEVEX.PlayerProfile.Inbox.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
    public class IconModelUpdateController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IInboxModelProvider _inboxModelProvider;
        private readonly IFeatureProvider _featureProvider;
        private readonly IUserBonusService _bonusService;
        private readonly IProfileGetPageDetailsCommand _getPageDetailsCommand;
        private readonly InboxEventAggregator _inboxEventAggregator;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// Created in OnInitialize and disposed in OnDispose, so these event-bus subscriptions
        /// outlive the Start/Stop cycle that governs the C# event handlers.
        /// </summary>
        private IDisposable[] _subscriptions;

        /// <summary>
        /// Set by any collected gift and cleared on every close. Several collections while the
        /// inbox is open therefore cause one re-fetch.
        /// </summary>
        private bool _needUpdateOnClose;
        /// <summary>
        /// Last model built by RebuildViewModel. It stays null until the first bonus or feature
        /// change, and OnAdsUpdated does nothing until then.
        /// </summary>
        private InboxIconViewModel _viewModelCache;

        /// <summary>
        /// Groups whose items are not added to GiftsCount, although they still count toward the
        /// flags.
        /// </summary>
        private readonly HashSet<InboxGroupType> _excludedFromCountGroups = new HashSet<InboxGroupType>
        {
            InboxGroupType.RewardedVideos,
            InboxGroupType.FriendsPermission
        };

        public IconModelUpdateController(
            IEventBusService eventBusService,
            IProfileGetPageDetailsCommand getPageDetailsCommand,
            IInboxModelProvider inboxModelProvider,
            IFeatureProvider featureProvider,
            IUserBonusService bonusService,
            InboxEventAggregator inboxEventAggregator,
            GenericCommandProxy commandProxy)
        {
            _eventBusService = eventBusService;
            _getPageDetailsCommand = getPageDetailsCommand;
            _inboxModelProvider = inboxModelProvider;
            _featureProvider = featureProvider;
            _bonusService = bonusService;
            _inboxEventAggregator = inboxEventAggregator;
            _commandProxy = commandProxy;
        }

        protected override void OnInitialize()
        {
            _subscriptions = new[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.Arena",
                    "InboxIconInitialized", OnArenaIconReady),
                _eventBusService.SubscribeSimple("BRITEVEX.Arena:Gifts",
                    "UpdateGiftCount", OnUpdateGiftCount),
                _eventBusService.SubscribeSimple("ChoosePromo",
                    "ChoosePromoVoted", OnChooseYourPromoVoted),
                _eventBusService.SubscribeSimple("BRITEVEX.RewardedVideos",
                    "RewardedVideosAdsUpdated", OnAdsUpdated)
            };
        }

        protected override void OnStart()
        {
            // Feature updates and bonus changes share one handler, so either one refreshes bonuses
            // and rebuilds the icon model.
            _featureProvider.FeatureUpdated += UpdateBonuses;
            _bonusService.OnBonusesChanged += UpdateBonuses;
            _inboxEventAggregator.InboxClosed += OnInboxClosed;
            _inboxEventAggregator.GiftCollected += OnGiftCollected;
        }

        protected override void OnStop()
        {
            _featureProvider.FeatureUpdated -= UpdateBonuses;
            _bonusService.OnBonusesChanged -= UpdateBonuses;
            _inboxEventAggregator.InboxClosed -= OnInboxClosed;
            _inboxEventAggregator.GiftCollected -= OnGiftCollected;
        }

        private void OnInboxClosed()
        {
            // A close with no gift collected since the last close does not re-fetch.
            if (_needUpdateOnClose)
            {
                UpdateAllGifts();
            }

            _needUpdateOnClose = false;
        }

        private void OnGiftCollected(InboxInnerModelBase gift)
        {
            _needUpdateOnClose = true;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }

        private async void OnChooseYourPromoVoted()
        {
            await UpdateAllGifts();
        }

        private async void OnAdsUpdated()
        {
            if (_viewModelCache != null)
            {
                // ForceUpdate = false asks for the inbox-placement ad without forcing a new one.
                var videoAd = await _commandProxy.Execute<AdModel, AdModelByPlacementParam>(
                    "BRITEVEX.RewardedVideos",
                    "RewardedVideosGetAdByPlacement",
                    new AdModelByPlacementParam
                    {
                        Placement = AdPlacement.Inbox,
                        ForceUpdate = false
                    });

                // This replaces the group-presence value from BuildIconViewModel with whether the
                // ad can currently be shown, then republishes the same cached instance.
                _viewModelCache.IsVideoAd = videoAd.CanBeShown;

                _eventBusService.Publish("Inbox", "InboxIconModelUpdated",
                    _viewModelCache);
            }
        }

        private async void OnUpdateGiftCount()
        {
            await UpdateAllGifts();
        }

        private async void OnArenaIconReady()
        {
            await UpdateAllGifts();
        }

        private async Task UpdateAllGifts()
        {
            // The page fetch is awaited first. The controller can stop meanwhile, so liveness is
            // checked before the result is injected.
            var playerProfileData = await _getPageDetailsCommand.Execute(PlayerProfilePageType.Inbox);

            if (!IsControllerAlive)
            {
                return;
            }

            // StopToken ties the injection to the controller's running period.
            await _inboxModelProvider.InjectData(playerProfileData, StopToken);
        }

        private async void UpdateBonuses()
        {
            // Bonuses are refreshed in the provider before the rebuild so that BuildModel reads
            // the updated bonus items.
            _inboxModelProvider.UpdateBonuses();

            await RebuildViewModel();
        }

        private async Task RebuildViewModel()
        {
            _viewModelCache = BuildIconViewModel(await _inboxModelProvider.BuildModel(true, StopToken));

            _eventBusService.Publish("Inbox", "InboxIconModelUpdated", _viewModelCache);
        }

        private InboxIconViewModel BuildIconViewModel(List<InboxGroupModel> model)
        {
            var result = new InboxIconViewModel
            {
                IsAvaliable = true
            };

            // For example, PromoCodes with 2 items, RewardedVideos with 1 and Support with 1 give
            // a count of 3, because the video group is skipped.
            result.GiftsCount = model.Where(group => !_excludedFromCountGroups.Contains(group.Type))
                .Sum(group => group.AmountOfInnerItems);

            // When no PromoCodes group exists, the null-conditional yields null and null > 0 is
            // false, so a missing group reads as no promo code.
            result.IsPromocode =
                model.FirstOrDefault(group => group.Type == InboxGroupType.PromoCodes)?.AmountOfInnerItems > 0;

            // Bonus items are collected from all groups into an array because the two checks below
            // each enumerate them.
            var allBonuses = model.SelectMany(group => group.GetInnerItems<InboxBonusInnerModel>()).ToArray();

            // This is true when the Support group has items or when any bonus in any group is a
            // client-event bonus.
            result.IsSpecial =
                model.FirstOrDefault(group => group.Type == InboxGroupType.Support)?.AmountOfInnerItems > 0 ||
                allBonuses.Any(bonusItem => bonusItem.BonusType == BonusTypeId.ClientEvent);

            result.IsCashback = allBonuses.Any(bonusItem =>
                bonusItem.BonusType == BonusTypeId.RefundBonus ||
                bonusItem.BonusType == BonusTypeId.SpinCashback ||
                bonusItem.BonusType == BonusTypeId.GenesisCashback);

            // Only the presence of a RewardedVideos group is checked here, not its item count.
            result.IsVideoAd = model.Any(group => group.Type == InboxGroupType.RewardedVideos);

            return result;
        }
    }
}
