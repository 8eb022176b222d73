/*
 * Buys a purchasable story choice with second currency and then confirms it against the server.
 * Execute runs the payment flow in a child view context. It returns false if the controller is no
 * longer alive or the purchase was cancelled. Otherwise VerifyPurchase reloads the story status
 * under an overlay and reports success only if the refreshed step has no locked choice and no
 * choice still needing a gems purchase.
 */
using System.Linq;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Service;

namespace BRITEVEX.Stories.Command
{
    public class StoriesPurchaseChoiceCommand
    {
        private readonly StoriesService _storiesService;
        private readonly IPaymentFlow _paymentFlow;

        public StoriesPurchaseChoiceCommand(
            StoriesService storiesService,
            IPaymentFlow paymentFlow)
        {
            _storiesService = storiesService;
            _paymentFlow = paymentFlow;
        }

        public async Task<bool> Execute(IControllerBase controller, IOverlayFactory overlayFactory,
            PaymentPageTemplateOptionModel paymentOption, int machineId)
        {
            var buyResult = await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                controller.ViewContext.CreateChild(),
                paymentOption.PageAttributeId,
                paymentOption.Cost,
                TransactionSourceType.StoriesOffer,
                paymentOption.CurrencyId);
                
            // Any result other than Canceled goes on to verification, so the refreshed server
            // status decides the outcome.
            if (!controller.IsAlive() || buyResult == SecondCurrencySpendingResultType.Canceled)
            {
                return false;
            }

            return await VerifyPurchase(controller, overlayFactory, machineId);
        }

        private async Task<bool> VerifyPurchase(IControllerBase controller, IOverlayFactory overlayFactory,
            int machineId)
        {
            StoryStatusModel newStoryStatus;
            // The overlay is disposed as soon as the status request returns, before the result is
            // checked.
            using (overlayFactory.Show(controller.ViewContext.CreateChild()))
            {
                newStoryStatus = await _storiesService.GetStoryStatus(machineId);
            }
            
            // Every choice must be unlocked and none may still require a gems purchase; a single
            // remaining locked choice makes the purchase count as failed.
            return controller.IsAlive()
                && newStoryStatus != null
                && newStoryStatus.Step.Choices.All(c =>
                    !c.Locked && c.ConditionType != StoryChoiceConditionType.GemsPurchase);
        }
    }
}
