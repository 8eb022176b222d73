/*
 * Builds the icons for stolen rewards, choosing a view type per SKU. Coins and cards get dedicated
 * views that must be customized, or the call fails with CasinoGuardResourceException. Every other
 * SKU uses CasinoGuardStolenSkuIcon and, when the shared customizer rejects it, falls back to an
 * icon from ISkuIconFactory. Unlike the stash factory, no tooltip text is loaded. Each view that
 * fails customization is disposed before the error is thrown or the fallback is requested.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Model;
using ContentSystem.Scenes;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer;
using BRITEVEX.CasinoGuard.SKUsIcons.View;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.CasinoGuard.Service.Interface;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Rewards;
using BRITEVEX.CasinoGuard.Tooltips.TextProvider;
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using System.Threading;

namespace BRITEVEX.CasinoGuard.SKUsIcons.Factory
{
    public class CasinoGuardStolenSkuIconsFactory : ICasinoGuardSkuIconFactory
    {
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly ISkuIconFactory _skuIconFactory;

        public CasinoGuardStolenSkuIconsFactory(ICasinoGuardViewFactory viewFactory, ISkuIconFactory skuIconFactory)
        {
            _viewFactory = viewFactory;
            _skuIconFactory = skuIconFactory;
        }

        /// <summary>
        /// The method is not async; each branch returns its helper's task directly, so any failure
        /// surfaces only when the caller awaits it.
        /// </summary>
        public Task<ICasinoGuardSkuIcon> Create(string assetTag, CasinoGuardRewardModel reward,
            CancellationToken token)
        {
            switch (reward.SkuId)
            {
                case SkuId.Coins:
                    return CrateAndCustomize<CasinoGuardStolenCoinsSkuIcon>(assetTag, reward, token);
                case SkuId.Cards:
                    return CrateAndCustomize<CasinoGuardStolenCardIcon>(assetTag, reward, token);
                default:
                    // Any SKU other than Coins and Cards goes through the generic view and its
                    // fallback, including SKUs with no entry in the customizer map.
                    return CreateGenericStolenIcon(assetTag, reward, token);
            }
        }

        private async Task<ICasinoGuardSkuIcon> CreateGenericStolenIcon(string assetTag, CasinoGuardRewardModel reward,
            CancellationToken token)
        {
            var icon = await _viewFactory.Create<CasinoGuardStolenSkuIcon>(assetTag, token);

            if (!CasinoGuardSkuIconCustomizer.TryCustomizeSkuIcon(reward.SkuId, reward.SkuDataModelBase, icon))
            {
                // The rejected view is disposed before the fallback is awaited, so the two never
                // exist together.
                icon.Dispose();
                icon = await GetFallbackIcon(reward, token);
            }
            return icon;
        }

        private async Task<CasinoGuardStolenSkuIcon> GetFallbackIcon(CasinoGuardRewardModel reward,
            CancellationToken token)
        {
            // This requests the same view type as the generic path, so both routes hand back a
            // CasinoGuardStolenSkuIcon.
            var fallbackResult =
                await _skuIconFactory.CreateManyWithViewAsync<CasinoGuardStolenSkuIcon, SkuModel>(
                    new[] { new SkuModel(reward.SkuId.ToStringSku(), reward.SkuDataModelBase) }, string.Empty, token);

            // On cancellation all returned icons are disposed before the exception, so nothing
            // built here reaches the caller.
            if (token.IsCancellationRequested)
            {
                fallbackResult.DisposeAll();
                token.ThrowIfCancellationRequested();
            }

            var fallbackIcon = fallbackResult.FirstOrDefault();

            // An empty result becomes a resource error naming the SKU instead of a null icon.
            if (fallbackIcon == null)
            {
                throw new CasinoGuardResourceException(
                    $"Icon for sku {reward.SkuId} wasn't provided by ISkuIconFactory");
            }

            return fallbackIcon;

        }

        /// <summary>
        /// Shared by the Coins and Cards branches. A view the customizer rejects is disposed,
        /// through System.IDisposable, and reported as CasinoGuardResourceException instead of
        /// being replaced by a fallback.
        /// </summary>
        private async Task<ICasinoGuardSkuIcon> CrateAndCustomize<T>(string assetTag, CasinoGuardRewardModel reward,
            CancellationToken token)
            where T : class, ICasinoGuardSkuIcon, IDisposableOwner
        {
            var icon = await _viewFactory.Create<T>(assetTag, token);
            if (!CasinoGuardSkuIconCustomizer.TryCustomizeSkuIcon(reward.SkuId, reward.SkuDataModelBase, icon))
            {
                ((System.IDisposable)icon).Dispose();
                throw new CasinoGuardResourceException($"Can't customize icon for sku {reward.SkuId}");
            }

            return icon;
        }

        /// <summary>
        /// Loads the stolen-specific plus view; unlike SKU icons, it gets no customization.
        /// </summary>
        public async Task<AbstractNode> CreatePlus(string assetTag, CancellationToken token)
        {
            var casinoGuardStolenPlusIcon = await _viewFactory.LoadAndCreate<CasinoGuardStolenPlusIcon>(assetTag, token);
            return casinoGuardStolenPlusIcon;
        }
    }
}
