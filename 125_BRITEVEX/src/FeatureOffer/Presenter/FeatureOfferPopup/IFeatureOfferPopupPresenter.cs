/*
 * Presenter contract for an offer popup: it wires view components, customizes dynamic assets
 * asynchronously under a cancellation token, and applies payment-page benefit models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup {
    public interface IFeatureOfferPopupPresenter {
        void SetViewComponents();

        Task CustomizeDynamicAssets(CancellationToken stopToken);

        void CustomizeBenefits(IEnumerable<PaymentPageTemplateBenefitModel> benefits);
    }
}
