/*
 * Fills in the price of a step's purchasable choice before the story starts. If there is no
 * purchasable choice, or the choice is paid with flames, nothing is requested and true is
 * returned. Otherwise the first payment option of the choice's payment page is fetched and written
 * into the choice. False is returned only when that page has no first option.
 */
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Model;
using BRITEVEX.Stories.Model.Extension;
using BRITEVEX.Stories.Model.Service;
using XLog;

namespace BRITEVEX.Stories.Command
{
    public class StoriesUpdatePurchasableChoiceCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesGetCutSceneModelCommand");

        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public StoriesUpdatePurchasableChoiceCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<bool> Execute(StoryStatusModel storyStatus, CancellationToken cancellationToken)
        {
            var purchasableChoice = storyStatus.Step.Choices.GetPurchasable();
            if (purchasableChoice != null)
            {
                if (purchasableChoice.ConditionType == StoryChoiceConditionType.FlamesPurchase)
                {
                    return true;
                }
                
                // The token is not passed to the payment page request, so cancellation is checked
                // only after it completes.
                var price = await GetChoicePrice(purchasableChoice.PaymentPageId);
                
                if (cancellationToken.IsCancellationRequested)
                {
                    Log.Info("Story start flow cancelled get PaymentPageTemplate request");
                    // A cancellation returns true and leaves the choice unpriced, so it is not
                    // reported as a missing price.
                    return true;
                }
                        
                if (price == PaymentPageTemplateOptionModel.Empty)
                {
                    Log.Error("Can't get payment page for choice " + purchasableChoice.Id);
                    return false;
                }

                purchasableChoice.UpdatePaymentOption(price);
            }

            return true;
        }

        private async Task<PaymentPageTemplateOptionModel> GetChoicePrice(int purchasableChoicePaymentPageId)
        {
            var paymentPageForChoice =
                await _paymentPageTemplateService.GetPaymentPageById(purchasableChoicePaymentPageId);

            // A page without a first option maps to the Empty sentinel, which Execute compares
            // against to detect a failure.
            return paymentPageForChoice.FirstPaymentOption ?? PaymentPageTemplateOptionModel.Empty;
        }
    }
}
