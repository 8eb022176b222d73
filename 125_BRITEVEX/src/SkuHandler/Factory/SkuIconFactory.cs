/*
 * Creates batches of SKU icon presenters asynchronously, either as bare icon nodes or attached to
 * newly created owner views. Both public paths first load additional data for the SKUs and then go
 * through CreateIcons, which loads assets and builds one presenter per SKU in parallel. Results
 * are paired with SKUs by index, which relies on Task.WhenAll keeping input order. Cancellation or
 * any partial failure disposes what was already created and returns null in place of a partial
 * array, so callers must check for null.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.V3.Scenes;
using SF.Common;
using SF.Common.Localization.Provider;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Assets;
using BRITEVEX.SkuHandler.Assets.Storage;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.Provider;
using BRITEVEX.SkuHandler.Provider.Data;
using BRITEVEX.SkuHandler.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Utils;

namespace BRITEVEX.SkuHandler.Factory
{
    public class SkuIconFactory : ISkuIconFactory
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly SkuTranslator _translator;
        private readonly SkuAssetsHandler _assetsHandler;
        private readonly GenericSkuCustomizer _genericCustomizer;
        private readonly SkuDynamicAssetsStorage _storage;
        private readonly ISkuAdditionalDataProvider[] _additionalDataProviders;
        private readonly Dictionary<string, ISkuCustomizer> _skuCustomizers;

        public SkuIconFactory(IUIFactory uiFactory,
            IPresenterFactory presenterFactory,            
            SkuTranslator translator,
            SkuAssetsHandler assetsHandler,
            ISkuCustomizer[] skuCustomizers,
            GenericSkuCustomizer genericCustomizer,
            SkuDynamicAssetsStorage storage,
            ISkuAdditionalDataProvider[] additionalDataProviders)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _translator = translator;
            _assetsHandler = assetsHandler;
            _genericCustomizer = genericCustomizer;
            _storage = storage;
            _additionalDataProviders = additionalDataProviders;

            // ToDictionary throws ArgumentException when two customizers share a SupportedSku.
            _skuCustomizers = skuCustomizers.ToDictionary(c => c.SupportedSku, c => c);

            // The assets handler loads into the same storage instance that every presenter
            // receives.
            _assetsHandler.WithStorage(storage);
        }

        /// <summary>
        /// Returns each presenter's Icon node in the same order as skus, and models are set only
        /// after every presenter exists. Unlike CreateManyWithViewAsync, this path does not await
        /// the translator's LoadTask.
        /// </summary>
        public async Task<AbstractNode[]> CreateManyAsync<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken)) 
            where TModel : SkuModel
        {
            await _additionalDataProviders.LoadAdditionalData(skus, token);
            // Cancellation is checked after each await and reported as a null result, not as an
            // exception.
            if (token.IsCancellationRequested)
            {
                return null;
            }

            var iconsToCreate = await CreateIcons(skus, customAssetKey, token);
            if (token.IsCancellationRequested || iconsToCreate == null || iconsToCreate.Length != skus.Length)
            {
                // The ?. operators skip null entries, so a partly built array can still be cleaned
                // up.
                iconsToCreate?.Each(ip => ip?.Icon.DisposeIfNotNull());
                return null;
            }

            for (var i = 0; i < skus.Length; i++)
            {
                // SetModel runs only after additional data for all SKUs has finished loading.
                iconsToCreate[i].SetModel(skus[i]);
            }

            return iconsToCreate.Select(iconPresenter => iconPresenter.Icon).ToArray();
        }

        public async Task<TView[]> CreateManyWithViewAsync<TView, TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken))
            where TView : class, ISkuOwner, IDisposableOwner, IDisposable
            where TModel : SkuModel
        {
            await _additionalDataProviders.LoadAdditionalData(skus, token);
            if (token.IsCancellationRequested)
            {
                return null;
            }

            // One owner view is created per SKU, all concurrently; a single null result fails the
            // whole batch.
            TView[] iconOwners = await Task.WhenAll(skus.Select(_ => _uiFactory.CreateAndInitializeAsync<TView>(token)));
            if (token.IsCancellationRequested || iconOwners.Any(iconOwner => iconOwner == null))
            {
                iconOwners.Each(iconOwner => iconOwner.DisposeIfNotNull());
                return null;
            }

            // Translations are awaited only after the owners exist, so a cancellation during this
            // wait must dispose them.
            await _translator.LoadTask;
            if (token.IsCancellationRequested)
            {
                iconOwners.Each(iconOwner => iconOwner.DisposeIfNotNull());
                return null;
            }

            var iconsToCreate = await CreateIcons(skus, customAssetKey, token);
            if (token.IsCancellationRequested || iconsToCreate == null || iconsToCreate.Length != skus.Length)
            {
                // Both the icons and the owners already created are disposed, because neither is
                // returned.
                iconsToCreate?.Each(ip => ip?.Icon.DisposeIfNotNull());

                iconOwners.Each(iconOwner => iconOwner.DisposeIfNotNull());
                return null;
            }

            for (var i = 0; i < iconsToCreate.Length; i++)
            {
                // iconOwners[i], iconsToCreate[i] and skus[i] belong together by index; the owner
                // is attached before the model is set.
                iconsToCreate[i].WithSkuOwner(iconOwners[i]);
                iconsToCreate[i].SetModel(skus[i]);
            }
             
            return iconOwners;
        }

        /// <summary>
        /// Returns null when assets fail to load, when any presenter is missing or when the token
        /// is cancelled; otherwise it returns one presenter per SKU in SKU order.
        /// </summary>
        private async Task<SkuIconViewPresenter[]> CreateIcons<TModel>(TModel[] skus, string customAssetKey, CancellationToken token)
            where TModel : SkuModel
        {
            var loaded = await _assetsHandler.Load(skus, customAssetKey, token);
            if (!loaded || token.IsCancellationRequested)
            {
                return null;
            }

            // The sku value is unused, so every presenter gets an identical data object and only
            // the number of skus matters.
            var iconPresentersData = skus.Select(sku => new SkuPresenterData(_skuCustomizers, _genericCustomizer, _storage));
            var iconsToCreate = await Task.WhenAll(iconPresentersData.Select(elem => _presenterFactory.CreateWithViewWithParamAsync<SkuIconViewPresenter, SkuIconView, SkuPresenterData>(elem, token, true)));
            if (iconsToCreate.Any(ip => ip == null) || token.IsCancellationRequested)
            {
                // Disposes the presenters that were created before the failure is reported.
                iconsToCreate?.Each(ip => ip?.Icon.DisposeIfNotNull());
                return null;
            }

            return iconsToCreate;
        }
    }
}
