/*
 * Payment view for the progress map. It raises RequestPaymentPageTemplate and RequestPayment for
 * its owner to handle. It has methods to show the payment page, a page failure, and completion
 * with a success flag and the map model.
 */
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.Segmentation.API;
using System;

namespace BRITEVEX.ProgressMap.UI
{
	public interface IProgressMapPaymentPresenter
	{
		event Action<PaymentPageType, GameFeature, bool> RequestPaymentPageTemplate;

		event Action<PaymentPageTemplateOptionModel, TransactionSourceType> RequestPayment;

		void ShowPaymentPage(PaymentPageType type, PaymentPageTemplateOptionModel option);

		void ShowPaymentPageFailed(PaymentPageType type);

		void ShowPaymentComplete(bool successful, MapModel model);
	}
}
