/*
 * Bundles a banner container with the banner page models for a controller; BannerPages starts as
 * an empty list, never null, so items can be added at once.
 */
using System.Collections.Generic;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
	public class BannerControllerParameters
	{
		public IPaymentBannerContainer Container;
		public List<PaymentPageBannerModel> BannerPages = new List<PaymentPageBannerModel>();
	}
}
