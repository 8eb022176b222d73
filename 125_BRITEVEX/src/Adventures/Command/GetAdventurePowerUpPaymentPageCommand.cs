/*
 * Requests the payment page template for the PurePower page type, passing None as the second
 * argument, and returns the service's task directly.
 */
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Adventures.Command
{
	public class GetAdventurePowerUpPaymentPageCommand
	{
		private readonly IPaymentPageTemplateService _pageTemplateService;
		
		public GetAdventurePowerUpPaymentPageCommand(IPaymentPageTemplateService pageTemplateService)
		{
			_pageTemplateService = pageTemplateService;
		}
		
		public Task<PaymentPageTemplateModel> Execute()
		{
			return _pageTemplateService.GetPaymentPage(new[] { PaymentPageType.PurePower }, PaymentPageType.None);
		}
	}
}
