/*
 * Answers payment requests raised by a progress map payment presenter while the controller runs,
 * from OnStart to OnStop. A page request looks up a payment page template and reports its first
 * card option, or a failure. A payment request spends second currency on the chosen option and
 * reports the outcome, together with a freshly loaded map state on success. Purchases are turned
 * off for adventure room games, and there every page request reports failure.
 */
using System.Linq;
using Core.Log;
using SF.Common.Controllers.Infra;
using BRITEVEX.ProgressMap.Service;
using BRITEVEX.Games.API.Features;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.Segmentation.API;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.ProgressMap.Controller
{
    public class MapPaymentController : ControllerBase
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IProgressMapService _mapService;
        private readonly IProgressMapPaymentPresenter _presenter;
        private readonly int _skinId;
        /// <summary>
        /// Computed once in the constructor from the games repository; when false,
        /// RequestPaymentPage never queries the template service.
        /// </summary>
        private readonly bool _purchaseEnabled;


        public MapPaymentController(Parameters parameters, IPaymentFlow paymentFlow, IPaymentPageTemplateService paymentPageTemplateService,
            IProgressMapService mapService, IFeatureProvider featureProvider, IGamesProvider gamesProvider)
        {
            _paymentFlow = paymentFlow;
            _paymentPageTemplateService = paymentPageTemplateService;
            _mapService = mapService;
            _featureProvider = featureProvider;
            _skinId = parameters.SkinId;
            _presenter = parameters.Presenter;
            _purchaseEnabled=!gamesProvider.GamesRepository.GetById(_skinId).IsAdventureRoom;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Handlers are attached only while the controller runs; OnStop removes the same two
            // handlers.
            _presenter.RequestPaymentPageTemplate += RequestPaymentPage;
            _presenter.RequestPayment += DoPayment;
        }


        protected override void OnStop()
        {
            _presenter.RequestPaymentPageTemplate -= RequestPaymentPage;
            _presenter.RequestPayment -= DoPayment;
        }

        protected override void OnDispose()
        {
        }

        private async void DoPayment(PaymentPageTemplateOptionModel option, TransactionSourceType sourceType)
        {

            // With suppressPopup set to true, the result is reported through the presenter in both
            // branches below.
            SecondCurrencySpendingResultType tryBuyResult = await _paymentFlow.BuyWithSecondCurrency(
                                                                this, option.PageAttributeId, option.Cost, sourceType, option.CurrencyId, suppressPopup:true);
            if (tryBuyResult == SecondCurrencySpendingResultType.Success)
            {
                // On success the map state is reloaded, so the presenter receives the updated map;
                // failure passes the MapModel.Empty sentinel.
                Model.MapModel model=await _mapService.GetMapState(_skinId);
                _presenter.ShowPaymentComplete(true,model);
            }
            else
            {
                _presenter.ShowPaymentComplete(false, Model.MapModel.Empty);
            }
        }

        private async void RequestPaymentPage(PaymentPageType paymentPageType, GameFeature feature, bool checkFeature)
        {
            PaymentPageTemplateOptionModel paymentByCardOption = null;
            if (_purchaseEnabled)
            {
                // When checkFeature is false the segment check is skipped; when true, the feature
                // must be enabled for this segment.
                if (!checkFeature || _featureProvider.IsSegmentIdEnabled(feature))
                {
                    PaymentPageTemplateModel paymentPageModel =
                        await _paymentPageTemplateService.GetPaymentPage(new[]
                        {
                            paymentPageType
                        });

                    // Takes the first option of the first card of the first card holder; an empty
                    // level on that path yields null, which leads to ShowPaymentPageFailed.
                    paymentByCardOption =
                        paymentPageModel.CardHolders.FirstOrDefault()?.Cards
                            .FirstOrDefault()
                            ?.Options.FirstOrDefault();
                }
            }

            if (paymentByCardOption != null)
                _presenter.ShowPaymentPage(paymentPageType, paymentByCardOption);
            else
                _presenter.ShowPaymentPageFailed(paymentPageType);
        }

        public class Parameters
        {
            public readonly IProgressMapPaymentPresenter Presenter;
            public readonly int SkinId;

            public Parameters(IProgressMapPaymentPresenter presenter, int skinId)
            {
                Presenter = presenter;
                SkinId = skinId;
            }
        }
    }
}
