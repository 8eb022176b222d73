/*
 * Confirmation popup that shows coin and gem amounts with a formatted price and turns clicks on
 * its two buttons into the BuyBtnClicked and CloseBtnClicked events. The constructor hooks both
 * buttons and posts the show state at once. SetData fills the texts. After a buy tap, both buttons
 * stay disabled until EnableBuyButton is called, and Dispose removes the click handlers.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.SilverLion.View.AreYouSurePopup
{
	[SceneResource("TappingGame/SilverLion/PopupsAreYouSure/scene@.object", ScreenConstructor.Programmatically)]
	public partial class SilverLionTapGameAreYouSurePopup : PopupV3<Facebook.Common.Unit>
	{
		private readonly ICurrencyFormatter _currencyFormatter;
		/// <summary>
		/// Both events start with an empty handler, so raising them with no subscriber does not
		/// throw.
		/// </summary>
		public event Action BuyBtnClicked = () => { };
		public event Action CloseBtnClicked = () => { };

		public SilverLionTapGameAreYouSurePopup(ContainerNode node, IHierarchicContentManager contentManager,
			ICurrencyFormatter currencyFormatter)
			: base(node, contentManager)
		{
			_currencyFormatter = currencyFormatter;

			// Relies on _buyBtn and _closeBtn having already been found in the scene when the
			// constructor body runs.
			_buyBtn.Clicked += OnBuyButtonClicked;
			_closeBtn.Clicked += OnCloseButton;
			Popup_Show();
		}

		public void SetData(PaymentPageTemplateOptionModel paymentPageTemplateOptionModel, double coinsAmount, double gemsAmount)
		{
			_txt_coins.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
			_txt_gems.TextRenderer.Text = gemsAmount.ToCommaSeparatedString();

			_txt_price.TextRenderer.Text = _currencyFormatter.FormatCostWithSign(paymentPageTemplateOptionModel);
		}

		public void EnableBuyButton()
		{
			_buyBtn.Disabled = false;
			_closeBtn.Disabled = false;
		}

		private void OnBuyButtonClicked()
		{
			// Both buttons are disabled before the event is raised, so further taps on buy or
			// close raise nothing until EnableBuyButton runs.
			_buyBtn.Disabled = true;
			_closeBtn.Disabled = true;

			BuyBtnClicked();
		}

		private void OnCloseButton()
		{
			CloseBtnClicked();
		}

		/// <summary>
		/// The back-button action is overridden to do nothing.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			_buyBtn.Clicked -= OnBuyButtonClicked;
			_closeBtn.Clicked -= OnCloseButton;
		}
	}
}
