/*
 * Presenter that fills a SkuIconView from a SkuModel. SetModel sets the view's id from UniqueId,
 * then picks an icon and, if an owner is attached, sets the text. Call WithSkuOwner before
 * SetModel if text is wanted, because TrySetText does nothing while no owner is stored.
 */
namespace BRITEVEX.SkuHandler.View
{
    using System.IO;
    using API.Model;
    using API.View;
    using Monosyne.Scene.V3;
    using Presenters.Presenter;
    using Assets.Storage;
    using Customizer;
    using System.Collections.Generic;

    public class SkuIconViewPresenter : PresenterBase<SkuIconView>, ISkuIcon
    {
        //Fields:
        private readonly Dictionary<string, ISkuCustomizer> _customizers;
        private readonly GenericSkuCustomizer _genericCustomizer;
        private readonly SkuDynamicAssetsStorage _storage;
        private readonly SkuDynamicAssetsFormatter _formatter;
        private ISkuOwner _skuOwner;
        //Code:
        public SkuIconViewPresenter(PresenterParameters parameters, SkuPresenterData data, SkuDynamicAssetsFormatter formatter) : base(parameters)
        {
            _customizers = data.Customizers;
            _genericCustomizer = data.GenericCustomizer;
            _storage = data.Storage;
            _formatter = formatter;
        }

        public AbstractNode Icon => View;

        public void SetModel(SkuModel model)
        {
            View.SetSkuId(model.UniqueId);

            TrySetIcon(model);
            TrySetText(model);
        }

        /// <summary>
        /// Icon sources in priority order: first a stored stream under the reward key (SkuId "64"
        /// with MachineId 7 looks up "sku_reward_64_7"), then the customizer registered for the
        /// SkuId, then the generic customizer.
        /// </summary>
        private void TrySetIcon(SkuModel model)
        {
            Stream stream;

            if (_storage.TryGet(_formatter.FormatRewardSku(model), out stream))
            {
                View.SetCustomIcon(stream);
                return;
            }

            if (_customizers.ContainsKey(model.SkuId))
            {
                _customizers[model.SkuId].CustomizeIcon(model, View);
                return;
            }

            _genericCustomizer.CustomizeIcon(model, View);
        }

        private void TrySetText(SkuModel model)
        {
            // Text is set only for an owner that supports it; the generic customizer is never used
            // for text.
            if (_skuOwner != null && _skuOwner.IsSupportText)
            {
                if (_customizers.ContainsKey(model.SkuId))
                {
                    _customizers[model.SkuId].CustomizeText(model, _skuOwner);
                    return;
                }

                // With no matching customizer, the owner's text is cleared rather than left over
                // from an earlier model.
                _skuOwner.SetText(string.Empty);
            }
        }

        public void WithSkuOwner(ISkuOwner skuOwner)
        {
            _skuOwner = skuOwner;
            // A null owner throws here. Calling this again replaces the stored owner and also
            // registers this presenter with the new one.
            _skuOwner.AddSku(this);
        }
    }

    /// <summary>
    /// Bundles the customizer map, the generic fallback and the asset storage that the presenter's
    /// constructor reads.
    /// </summary>
    public class SkuPresenterData
    {
        public readonly Dictionary<string, ISkuCustomizer> Customizers;
        public readonly GenericSkuCustomizer GenericCustomizer;
        public readonly SkuDynamicAssetsStorage Storage;

        public SkuPresenterData(Dictionary<string, ISkuCustomizer> customizers, GenericSkuCustomizer genericCustomizer, SkuDynamicAssetsStorage storage)
        {
            Customizers = customizers;
            GenericCustomizer = genericCustomizer;
            Storage = storage;
        }
    }
}
