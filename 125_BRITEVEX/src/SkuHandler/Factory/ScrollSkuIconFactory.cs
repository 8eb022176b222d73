/*
 * Builds SKU icon presenters one at a time on owner views, after a separate Setup step loads
 * additional SKU data, translations and assets. The constructor indexes the injected customizers
 * by SupportedSku and hands the dynamic asset storage to the assets handler. Every presenter then
 * receives the same customizer map, generic customizer and storage. Create makes a fresh owner
 * view, while CreateWithOwner attaches a presenter to an existing one, and neither calls Setup
 * itself.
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

namespace BRITEVEX.SkuHandler.Factory
{
    public class ScrollSkuIconFactory : IScrollSkuIconFactory
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly SkuAssetsHandler _assetsHandler;
        private readonly SkuTranslator _translator;
        private readonly GenericSkuCustomizer _genericCustomizer;
        private readonly ISkuAdditionalDataProvider[] _additionalDataProviders;
        private readonly SkuDynamicAssetsStorage _storage;
        private readonly Dictionary<string, ISkuCustomizer> _skuCustomizers;

        public ScrollSkuIconFactory(IUIFactory uiFactory,
            IPresenterFactory presenterFactory,            
            SkuTranslator translator,
            SkuAssetsHandler assetsHandler,
            ISkuCustomizer[] skuCustomizers,
            GenericSkuCustomizer genericCustomizer,
            ISkuAdditionalDataProvider[] additionalDataProviders,
            SkuDynamicAssetsStorage storage)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _translator = translator;
            _assetsHandler = assetsHandler;
            _genericCustomizer = genericCustomizer;
            _additionalDataProviders = additionalDataProviders;
            _storage = storage;

            // ToDictionary throws ArgumentException when two customizers report the same
            // SupportedSku, so each SKU id can have at most one customizer.
            _skuCustomizers = skuCustomizers.ToDictionary(c => c.SupportedSku, c => c);
            
            // This gives the assets handler the same storage instance that is later passed to
            // every presenter.
            _assetsHandler.WithStorage(storage);
        }

        public Task<bool> Setup<T>(T[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken))
            where T : SkuModel
        {
            // The additional-data load and the translation-then-assets chain are both started
            // here, before either is awaited.
            var additionalDataLoadTask = _additionalDataProviders.LoadAdditionalData(skus, token);
            var setupTask = _translator.LoadTask
                .Then(_ => _assetsHandler.Load(skus, customAssetKey, token), token);

            // The returned task waits for the additional data and then for the setup chain, so its
            // bool comes from the asset load.
            return additionalDataLoadTask.Then(_ => setupTask, token);
        }

        public T Create<T>() where T : class, ISkuOwner, IDisposableOwner, IDisposable
        {
            var result = _uiFactory.CreateAndInitialize<T>();

            // A null view returns null at once; when no presenter can be made, the view created
            // here is disposed so it is not left behind.
            var owned = result == null ? null : CreateWithOwner(result);
            if (result != null && owned == null)
            {
                result.Dispose();
            }

            return owned;
        }

        /// <summary>
        /// Returns the owner it was given, or null when the presenter factory fails; in that case
        /// the owner is not disposed here.
        /// </summary>
        public T CreateWithOwner<T>(T skuOwner) where T : class, ISkuOwner
        {
            // Each call creates a new data object, but all of them share this factory's customizer
            // map, generic customizer and storage.
            var presenterData = new SkuPresenterData(_skuCustomizers, _genericCustomizer, _storage);
            var presenter = _presenterFactory.CreateWithViewWithParam<SkuIconViewPresenter, SkuIconView, SkuPresenterData>(presenterData, true);

            if (presenter == null)
            {
                return null;
            }

            presenter.WithSkuOwner(skuOwner);

            return skuOwner;
        }
    }
}
