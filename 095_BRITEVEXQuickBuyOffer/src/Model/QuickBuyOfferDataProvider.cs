/*
 * Assembles what a quick buy offer needs on screen: the payment page template behind an offer and
 * the personal offer view model built from the offer and that template. GetData loads the template
 * asynchronously, then runs the build command on it, and stops early with a logged error when
 * either step yields its Empty sentinel. Callers then check a single QuickBuyOfferViewModel
 * against its own Empty instead of two separate results.
 */
using System;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using SF.Common;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using XLog;

namespace BRITEVEX.QuickBuyOffer.Model {
    public class QuickBuyOfferDataProvider {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly ICommandFactory _commandFactory;

        private readonly Logger Log = LogManager.Default.GetLogger(typeof(QuickBuyOfferDataProvider).Name);

        public QuickBuyOfferDataProvider(IPaymentPageTemplateService paymentPageTemplateService, ICommandFactory commandFactory) {
            _paymentPageTemplateService = paymentPageTemplateService;
            _commandFactory = commandFactory;
        }

        public async Task<QuickBuyOfferViewModel> GetData(PersonalOfferModel offerModel) {
            var templateModel = await _paymentPageTemplateService.GetPaymentPageById(offerModel.PaymentPageId);
            // A missing page is detected by comparison with the template's Empty sentinel, not
            // with null.
            if (templateModel == PaymentPageTemplate.API.Model.PaymentPageTemplateModel.Empty) {
                Log.Error("Payment page template model is empty");
                return QuickBuyOfferViewModel.Empty;
            }
            // The command gets both the offer and the loaded template, so it runs only once the
            // template check has passed.
            var offerViewModel = _commandFactory.Get<IBuildPersonalOfferViewModelCommand>().Execute(offerModel, templateModel);
            if (offerViewModel == PersonalOfferViewModel.Empty) {
                Log.Error("Offer view model is empty");
                return QuickBuyOfferViewModel.Empty;
            }
            
            // Both parts are valid at this point, so the result pairs the real template with the
            // built offer view model.
            return new QuickBuyOfferViewModel(templateModel, offerViewModel);
        }
    }

    public class QuickBuyOfferViewModel {
        public readonly PaymentPageTemplate.API.Model.PaymentPageTemplateModel PaymentModel = PaymentPageTemplate.API.Model.PaymentPageTemplateModel.Empty;
        public readonly PersonalOfferViewModel ViewModel = PersonalOfferViewModel.Empty;
        
        public QuickBuyOfferViewModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel paymentModel, PersonalOfferViewModel personalOfferViewModel) {
            PaymentModel = paymentModel;
            ViewModel = personalOfferViewModel;
        }
        
        /// <summary>
        /// Pairs the two Empty sentinels; GetData returns this one shared instance on either
        /// failure, so callers can compare against it.
        /// </summary>
        public static QuickBuyOfferViewModel Empty = new QuickBuyOfferViewModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel.Empty,
            PersonalOfferViewModel.Empty);
    }
}
