/*
 * Talks to the payments API for the clans mascot props page. GetItemPrices loads the payment page
 * with no extra parameters and turns each option into a ClansMascotPaymentPageInfo. It takes cost,
 * page attribute and currency straight from the option, and the item id from the first bundle
 * item's sku data. Buy spends second currency on one such option in a child of the given view
 * context and reduces the flow's result to a success flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor
{
    public class ClansMascotPaymentService : IClansMascotPaymentService
    {
        /// <summary>
        /// Key looked up in an option's sku data dictionary; the ToString of its value becomes the
        /// item id.
        /// </summary>
        public const string ItemIdFieldName = "itemId";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotPaymentService));

        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;

        public ClansMascotPaymentService(IPaymentSystem paymentSystem, IPaymentFlow paymentFlow)
        {
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
        }

        public async Task<ClansMascotPaymentPageInfo[]> GetItemPrices()
        {
            var info = new List<ClansMascotPaymentPageInfo>();

            // CancellationToken.None means callers cannot cancel this request; the update command
            // checks its own token only after this returns.
            var paymentPage = await _paymentSystem.GetPaymentPageV3(
                PaymentPageType.ClansMascotPropsBuyPageV2,
                new KeyValuePair<string, string>[0],
                CancellationToken.None);

            // A missing page is reported as an empty array rather than null, which the update
            // command treats as failure.
            if (paymentPage == null)
            {
                Log.Error("Clan mascot paymentPage is null.");
                return new ClansMascotPaymentPageInfo[0];
            }

            paymentPage.options.Each(option =>
            {
                var cost = option.cost;
                var pageAttributeId = option.pageAttributeId;
                var currencyId = option.currencyId;
                var itemId = ExtractItemId(option);

                info.Add(new ClansMascotPaymentPageInfo(
                    itemId,
                    cost,
                    pageAttributeId,
                    currencyId));
            });

            return info.ToArray();
        }

        /// <summary>
        /// Returns an empty string when the option has no bundle, the bundle has no first item,
        /// that item has no sku data, or the key is absent. Only the cases where sku data is
        /// unavailable are logged. Each such option still gets added, with an empty ItemId.
        /// </summary>
        private string ExtractItemId(OptionV3 paymentOption)
        {
            var itemId = string.Empty;
            var skuData = paymentOption.bundle?.bundleItems.FirstOrDefault()?.skuData;
            if (skuData == null)
            {
                Log.Error($"SkuData is null for pageAttributeId = '{paymentOption.pageAttributeId}'.");
                return string.Empty;
            }

            if (skuData.TryGetValue(ItemIdFieldName, out var item))
            {
                itemId = item.ToString();
            }

            return itemId;
        }

        /// <summary>
        /// The result is true only for SecondCurrencySpendingResultType.Success; every other result
        /// value is logged and becomes false.
        /// </summary>
        public async Task<bool> Buy(IViewContext viewContext, ClansMascotPaymentPageInfo paymentOption)
        {
            var result =
                await _paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext.CreateChild(),
                    paymentOption.PageAttributeId, paymentOption.Cost,
                    TransactionSourceType.ClanMascot2AdPassPropBuy, paymentOption.CurrencyId);

            Log.Info($"Payment is finished with result = '{result}'.");
            return result == SecondCurrencySpendingResultType.Success;
        }
    }
}
