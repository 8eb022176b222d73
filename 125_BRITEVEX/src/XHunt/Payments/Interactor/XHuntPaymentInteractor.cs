/*
 * Builds the pass purchase screen's view model and runs the in-app purchase for the option held in
 * payment storage. Both members read the storage's page template option, so that option must be
 * set before either is used. The purchase hands the payment flow a factory for the transaction and
 * reports only whether the flow ended in success.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Payments.Model;
using BRITEVEX.XHunt.Payments.Storage;

namespace BRITEVEX.XHunt.Payments.Interactor
{
    public class XHuntPaymentInteractor : IXHuntPaymentInteractor
    {
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IXHuntPaymentStorage _storage;
        private readonly IXHuntDynamicAssetProvider _assetProvider;

        public XHuntPaymentInteractor(IPaymentFlow paymentFlow, 
            IPaymentSystem paymentSystem, 
            IXHuntPaymentStorage storage, 
            IXHuntDynamicAssetProvider assetProvider)
        {
            _paymentFlow = paymentFlow;
            _paymentSystem = paymentSystem;
            _storage = storage;
            _assetProvider = assetProvider;
        }

        /// <summary>
        /// A new view model is built on each read, from the option's cost, the stored background
        /// URL (which may be unset) and the button image fetched by key.
        /// </summary>
        public XHuntPassPaymentViewModel PageViewModel => new XHuntPassPaymentViewModel(
            _storage.PageTemplateModel.Cost, _storage.BackgroundUrl, 
            _assetProvider.GetImage("dynamic_btn_bg1"));
        
        public async Task<bool> Purchase(CancellationToken token)
        {
            var option = _storage.PageTemplateModel;
            // The lambda defers transaction creation to the payment flow and passes an empty
            // attribute array plus null and empty trailing arguments.
            var paymentStatus = await _paymentFlow.Buy(PaymentType.InApp, option.MobileProductName, option.Cost,
                () => _paymentSystem.CreateTransaction(PaymentType.NewXHuntPurchase, option.MobileProductName,
                    option.Cost,
                    option.PaymentPageId, option.OptionId, option.PageAttributeId,
                    TransactionSourceType.FromExcursionsResultPopup,
                    new KeyValuePair<string, string>[0], null, "", ""), token);
            // Any status other than Success yields false.
            return paymentStatus.Status == PaymentFlowStatus.Success;
        }
    }
}
