/*
 * Turns trophy notifications into queued view models for the popup. The constructor hooks
 * OnNewTrophiesReceived to the notifications service. Each notification loads the trophy's title
 * and image, turns its bundle's SKU units into rewards, and reads the machine spin balance only if
 * a reward has type 200013, then adds the result to the shared storage. Callers check
 * HasNewTrophies or PendingTrophies and take items with DequeueTrophies. Dispose resolves every
 * pending handle with false, cancels loads in progress and unhooks the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Network;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Notifications.Model;
using BRITEVEX.Trophies.Notifications.Strorage;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Trophies.Reward.Service;

namespace BRITEVEX.Trophies.Notifications.Interactor
{
    public class TrophiesReceivedInteractor : ITrophiesReceivedInteractor, IDisposable
    {
        private readonly ITrophiesNotificationsService _trophyNotificationsService;
        private readonly ILoadTrophiesDynamicAssets _loadTrophiesDynamicAssets;
        private readonly ITrophiesReceivedStorage _storage;
        private readonly IBundlesService _bundlesService;
        private readonly IGetTrophiesMachineBalance _getTrophiesMachineBalance;
        private readonly ITrophiesSkuParser _skuParser;

        /// <summary>
        /// A single source serves the whole life of the interactor; once Dispose cancels it, every
        /// later notification is ignored.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private CancellationToken _stopToken;

        private bool IsAlive => !_stopToken.IsCancellationRequested;

        public bool HasNewTrophies => _storage.PendingTrophies.Count != 0;

        public IReadOnlyObservableCollection<TrophiesReceivedViewModel> PendingTrophies => _storage.PendingTrophies;

        public TrophiesReceivedInteractor(ITrophiesNotificationsService trophyNotificationsService,
            ILoadTrophiesDynamicAssets loadTrophiesDynamicAssets,
            ITrophiesReceivedStorage storage,
            IBundlesService bundlesService,
            IGetTrophiesMachineBalance getTrophiesMachineBalance,
            ITrophiesSkuParser skuParser)
        {
            _trophyNotificationsService = trophyNotificationsService;
            _loadTrophiesDynamicAssets = loadTrophiesDynamicAssets;
            _storage = storage;
            _bundlesService = bundlesService;
            _getTrophiesMachineBalance = getTrophiesMachineBalance;
            _skuParser = skuParser;

            Subscribe();

            _stopToken = _cancellationTokenSource.Token;
        }

        public TrophiesReceivedViewModel DequeueTrophies()
        {
            // First throws on an empty collection, so call this only when HasNewTrophies is true.
            // Items leave in the order the storage holds them.
            var model = _storage.PendingTrophies.First();
            _storage.RemoveTrophies(model);
            return model;
        }

        /// <summary>
        /// This is an async void handler, and each await is followed by a cancellation check so
        /// nothing is added to storage after Dispose.
        /// </summary>
        private async void OnNewTrophiesReceived(TrophiesReceivedModel receivedModel)
        {
            if (!IsAlive) return;

            var assets = await _loadTrophiesDynamicAssets.Load(receivedModel.TrophiesIndex, receivedModel.Group, _stopToken);

            if (!IsAlive) return;

            var rewards = await GetRewards(receivedModel.BundleId);

            if (_cancellationTokenSource.Token.IsCancellationRequested) return;

            int currentSpinBalance = 0;

            // CurrentSpinBalance stays 0 when no reward has this type.
            if (rewards.Any(p => p.RewardType == "200013"))
            {
                currentSpinBalance = await _getTrophiesMachineBalance.Execute();
                if (_cancellationTokenSource.Token.IsCancellationRequested) return;
            }

            // A missing image URL or title becomes an empty string. The popup presenter skips the
            // icon when IconUrl is empty, and it upper-cases Title.
            var viewModel = new TrophiesReceivedViewModel
            {
                TrophyGroup = receivedModel.Group,
                TrophyIndex = receivedModel.TrophiesIndex,
                IconUrl = assets.ImageUrl ?? string.Empty,
                Type = receivedModel.TrophiesType,
                Rewards = rewards,
                Title = assets.Title ?? string.Empty,
                Handle = receivedModel.MessageHandle,
                CurrentSpinBalance = currentSpinBalance
            };

            _storage.AddTrophies(viewModel);
        }

        private async Task<List<TrophiesRewardSku>> GetRewards(long? bundleId)
        {
            if (bundleId.HasValue)
            {
                // Asks for one bundle by its id as text, so 42 becomes "42". Only the first bundle
                // returned is used, and an empty result gives no rewards.
                var bundles = await _bundlesService.GetBundlesList(new[] { bundleId.ToString() });

                if (bundles.IsNullOrEmpty())
                {
                    return new List<TrophiesRewardSku>();
                }

                var rewards = new List<TrophiesRewardSku>();

                foreach (var skuUnit in bundles.First().AllSkuUnits)
                {
                    // Amounts are awaited one unit at a time, so the rewards keep the bundle's
                    // unit order.
                    var amount = await _skuParser.GetAmount(skuUnit);

                    rewards.Add(new TrophiesRewardSku(skuUnit.SkuId, amount, skuUnit));
                }

                return rewards;
            }

            // No bundle id means no rewards rather than a failure.
            return new List<TrophiesRewardSku>();
        }

        private void Subscribe()
        {
            _trophyNotificationsService.TrophiesReceived += OnNewTrophiesReceived;
            _trophyNotificationsService.Subscribe();
        }

        private void Unsubscribe()
        {
            _trophyNotificationsService.TrophiesReceived -= OnNewTrophiesReceived;
            _trophyNotificationsService.Unsubscribe();
        }

        public void Dispose()
        {
            // Resolving each handle with false lets any code awaiting it continue. This runs
            // before Cancel, while the items are still in storage.
            foreach (var trophy in _storage.PendingTrophies)
            {
                trophy.Handle.TrySetResult(false);
            }

            _cancellationTokenSource.Cancel();

            Unsubscribe();
        }
    }
}
