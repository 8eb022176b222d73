/*
 * Shared base for deluxe purchase popups. It holds the currency formatter and the BuyClicked
 * event, and leaves price, ball-count and buy-button display to subclasses, which report purchases
 * through RaiseBuyClicked.
 */
using Monosyne;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using Monosyne.Content;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Pachinko.View.Popups
{
	public abstract class PachinkoBuyDeluxePopupBase : PopupV3<Unit>, IPachinkoDeluxePurchasePopup
	{
		public abstract ControlNode ExtraBenefitsBoxContainer { get; }
		/// <summary>
		/// Subclasses read this in SetPrice to format the cost.
		/// </summary>
		public readonly ICurrencyFormatter _currencyFormatter;

		public PachinkoBuyDeluxePopupBase(ContainerNode node, IHierarchicContentManager contentManager, ICurrencyFormatter currencyFormatter)
			: base(node, contentManager)
		{
			_currencyFormatter = currencyFormatter;
		}

		/// <summary>
		/// Starting with an empty delegate means RaiseBuyClicked can invoke the event even when
		/// nothing has subscribed.
		/// </summary>
		public event System.Action<TransactionSourceType> BuyClicked = delegate {  };

		public abstract void SetPrice(PaymentPageTemplateOptionModel paymentOption);

		public abstract void SetPrasUI(int balls);

		public abstract void SetInnerCirclePrasUI(int balls);

		public abstract void SetBuyButton(bool canBePurchaseWithSlotoBucks);


		protected void RaiseBuyClicked(TransactionSourceType transactionSourceType)
		{
			this.BuyClicked(transactionSourceType);
		}
	}
}
