/*
 * Fills a coins or gems payment page tile from its content. It picks the bundle's main SKU by a
 * fixed id per tile type and shows that SKU's amount. It shows a fallback icon when no main
 * benefit icon stream was supplied, and the price with the app currency sign. A buy click on the
 * view is passed, with the stored tile content, to the shared action service that
 * SlotoStorePopupController listens to.
 */
using System;
using System.IO;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.Payments.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info.Benefits;

namespace BRITEVEX.SlotoStore.Presenter.Tiles
{
    public class SlotoStorePaymentPageTilePresenter : PresenterBase<ISlotoStorePaymentPageTileView>, ISlotoStoreTilePresenter
    {
        private readonly Service.SlotoStoreActionService _actionService;
        private SlotoStoreTileContent _tileContent;

        public SlotoStorePaymentPageTilePresenter(PresenterParameters parameters, Service.SlotoStoreActionService actionService)
            : base(parameters)
        {
            _actionService = actionService;
        }

        public void SetData(SlotoStoreTileContent tileContent)
        {
            // Content of any other tile type leaves this presenter and its view untouched.
            if (tileContent.Type != SlotoStoreTileType.CoinsPP && tileContent.Type != SlotoStoreTileType.GemsPP)
            {
                return;
            }

            _tileContent = tileContent;
            // The click handler is attached before the SKU lookup, so the tile stays clickable
            // even when no main SKU is found.
            View.BuyClicked += OnBuyClicked;
            var info = (SlotoStorePaymentPageTileInfo)tileContent.Info;

            SlotoStoreBenefitInfo sku = null;
            if (tileContent.Type == SlotoStoreTileType.CoinsPP)
            {
                // The main SKU is found by comparing the SKU id string with a fixed id for each
                // tile type.
                sku = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == "0");
            }
            else if (tileContent.Type == SlotoStoreTileType.GemsPP)
            {
                sku = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == "37");
            }

            // Without a matching SKU, the amount, icon and price are left as they were.
            if (sku == null)
            {
                return;
            }

            var mainBenefits = sku.SkuModel.GetData<SkuDataAmountModel>().Amount;
            string mainBenefitsText = mainBenefits.ToCommaSeparatedString();
            View.SetAmount(mainBenefitsText);

            // Stream.Null means no downloaded icon was provided. The view then picks an icon by
            // tile type and by the SKU's package size index.
            if (tileContent.MainBenefitIcon == Stream.Null)
            {
                View.SetMainBenefitIcon(tileContent.Type, sku.PackageSizeIndex);
            }

            // The price shown is the whole bundle's cost, not the main SKU's, after the currency
            // sign and a space.
            View.SetPrice($"{AppCurrencyProvider.CurrencyAsSign} {(info.Cost).ToCommaSeparatedStringWithFractional()}");
        }

        protected override void OnViewDispose()
        {
            View.BuyClicked -= OnBuyClicked;
            base.OnViewDispose();
        }

        private void OnBuyClicked()
        {
            _actionService.FireBuyClicked(_tileContent);
        }
    }
}
