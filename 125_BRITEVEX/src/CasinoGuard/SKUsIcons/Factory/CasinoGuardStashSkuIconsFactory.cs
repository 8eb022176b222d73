/*
 * Builds the reward icon shown for a stash entry. Create first loads a CasinoGuardSkuIcon view and
 * passes it to the shared CasinoGuardSkuIconCustomizer. If no customizer accepts the SKU, that
 * view is disposed and a generic icon from ISkuIconFactory takes its place. Either way the icon
 * then gets tooltip text from the rewards text provider before it is returned. CreatePlus
 * separately loads the plus sign view, with no customization or tooltip.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Model;
using SF.Common.Utils;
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
    public class CasinoGuardStashSkuIconsFactory : ICasinoGuardSkuIconFactory
    {
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly ICasinoGuardRewardsTextProvider _textProvider;
        private readonly ISkuIconFactory _skuIconFactory;

        public CasinoGuardStashSkuIconsFactory(ICasinoGuardViewFactory viewFactory,
            ICasinoGuardRewardsTextProvider textProvider, ISkuIconFactory skuIconFactory)
        {
            _viewFactory = viewFactory;
            _textProvider = textProvider;
            _skuIconFactory = skuIconFactory;
        }

        public async Task<ICasinoGuardSkuIcon> Create(string assetTag, CasinoGuardRewardModel reward, CancellationToken token)
        {
            var icon = await _viewFactory.Create<CasinoGuardSkuIcon>(assetTag, token);

            // Customization fails when the SKU has no entry in the customizer map. It also fails
            // when the reward data isn't the model that customizer expects, or when the view lacks
            // the state it asks for.
            if (!CasinoGuardSkuIconCustomizer.TryCustomizeSkuIcon(reward.SkuId, reward.SkuDataModelBase, icon))
            {
                // The loaded view is released before the fallback is awaited, so only one icon is
                // live. If the fallback throws, there is nothing left here to clean up.
                icon.Dispose();
                icon = await GetFallbackIcon(reward, token);
            }

            // Cancellation while loading tooltip text disposes the icon and rethrows, so
            // callers never receive a disposed instance.
            try
            {
                // The text provider receives the final icon, so this step runs after any fallback
                // swap and describes whichever view is returned.
                var text = await _textProvider.GetSkuText(
                new SkuModel(reward.SkuId.ToStringSku(), reward.SkuDataModelBase), icon, token);
                icon.SetTooltipData(text);
            }
            catch (System.OperationCanceledException)
            {
                icon.Dispose();
                throw;
            }            

            return icon;
        }

        private async Task<CasinoGuardSkuIcon> GetFallbackIcon(CasinoGuardRewardModel reward, CancellationToken token)
        {
            // A one-element request, using the same view type as the primary path, so both routes
            // return a CasinoGuardSkuIcon.
            var fallbackResult = await _skuIconFactory.CreateManyWithViewAsync<CasinoGuardSkuIcon, SkuModel>(
                new[] {new SkuModel(reward.SkuId.ToStringSku(), reward.SkuDataModelBase)}, string.Empty, token);
            // If the token fired while the factory was working, every icon it returned is disposed
            // before OperationCanceledException is thrown. None of them reaches the caller.
            if (token.IsCancellationRequested)
            {
                fallbackResult.DisposeAll();
                token.ThrowIfCancellationRequested();
            }

            var fallbackIcon = fallbackResult.FirstOrDefault();

            // An empty result is reported as a resource error naming the SKU, instead of returning
            // null to Create.
            if (fallbackIcon == null)
            {
                throw new CasinoGuardResourceException($"Icon for sku {reward.SkuId} wasn't provided by ISkuIconFactory");
            }

            return fallbackIcon;
        }

        public async Task<AbstractNode> CreatePlus(string assetTag, CancellationToken token)
        {
            return await _viewFactory.LoadAndCreate<CasinoGuardPlusIcon>(assetTag, token);
        }
    }
}
