/*
 * Shows a confirmation popup with a possible prize and a purchase button priced through the
 * currency formatter. Clicking purchase raises BuyClicked with the current transaction source
 * type. That type starts as PachinkoDeluxeAreYouSurePurchase, and SetTransactionSourceType can
 * replace it for later clicks. As in the upsell popup, InitializeComponents assigns the node
 * fields that the constructor subscribes to, and Dispose removes those handlers before base
 * disposal. Named state-machine events switch between the shown and empty states.
 */
using PaymentPageTemplate.API;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets; // generated

using BRITEVEX.Payments.API.Model;
using SF.Common.Utils;
using PaymentPageTemplate.API.Model;
using Monosyne.Content; // generated
using SF.Common.UI; // generated
using ContentSystem.Scenes; // generated

namespace BRITEVEX.Pachinko.View.Popups
{
	[SceneResource("PachinkoWinPopups/sceneAreYouSurePopup@.object", ScreenConstructor.FromObject, SceneVersion.V45)]
	public class PachinkoDeluxeAreYouSurePopup : PopupV3<Unit>, IPachinkoDeluxePurchasePopup // generated
	{
		public const string PopupName = "BallinkoAreYouSureBuyPopup"; // generated

		/// <summary>
		/// Read on each purchase click, so changing it affects only clicks that come after the
		/// change.
		/// </summary>
		private TransactionSourceType _currentTransactionSourceType;
		private readonly ICurrencyFormatter _currencyFormatter;

	    #region [generated] [Popups/sceneAreYouSurePopup@.object]

		public Monosyne.Scene.V3.ControlNode _areYouSurePopup;
		public Monosyne.Scene.V3.BitmapTextNode _txtYouCanWinUp;
		public Monosyne.Scene.V3.ContainerNode _prizeContainer;
		public Monosyne.Scene.V3.BitmapTextNode _txtNextChance;
		public Monosyne.Scene.V3.BitmapTextNode _txtTheChallenge;
		public Monosyne.Scene.V3.Widgets.ButtonNode _btnPurchase;
		public Monosyne.Scene.V3.Widgets.ButtonNode _btnClose;
		public Monosyne.Scene.V3.BitmapTextNode _txtYourPrize;
		public Monosyne.Scene.V3.BitmapTextNode _txtPurchaseNow;


		/// <summary>
		/// Starting with an empty delegate means OnBuyClicked can invoke the event even when
		/// nothing has subscribed.
		/// </summary>
		public event System.Action<TransactionSourceType> BuyClicked = delegate {  };

		public PachinkoDeluxeAreYouSurePopup(Monosyne.Scene.V3.ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, ICurrencyFormatter currencyFormatter)
			: base(node, contentManager)
		{
			_btnClose.Clicked += ClosePopupEvent;
			_btnPurchase.Clicked += OnBuyClicked;
			// The default source type holds until SetTransactionSourceType is called.
			_currentTransactionSourceType = TransactionSourceType.PachinkoDeluxeAreYouSurePurchase;
			_currencyFormatter = currencyFormatter;
		}

		private void OnBuyClicked()
		{
			BuyClicked(_currentTransactionSourceType);
		}

		private void ClosePopupEvent()
		{
			DoClose(Unit.Nothing);
		}

        public void SetPrice(PaymentPageTemplateOptionModel paymentOption)
        {
            // The formatted price goes on the label inside the purchase button.
            _txtPurchaseNow.TextLineRenderer.Text = _currencyFormatter.FormatCostWithSign(paymentOption);
        }

		/// <summary>
		/// Required by IPachinkoDeluxePurchasePopup; this popup has a single purchase button, so
		/// the flag has no effect.
		/// </summary>
		public void SetBuyButton(bool canBePurchaseWithSlotoBucks)
		{
		}

		protected override void Dispose(bool disposing)
		{
			_btnClose.Clicked -= ClosePopupEvent;
			_btnPurchase.Clicked -= OnBuyClicked;
			base.Dispose(disposing);
		}

		public void SetPossibleWin(double winAmount)
		{
			// The prize is shown as a comma-separated number.
			this._txtYourPrize.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
		}

		public void SetTransactionSourceType(TransactionSourceType transactionSourceType)
		{
			this._currentTransactionSourceType = transactionSourceType;
		}

		public void AreYouSurePopup_ShowSure()
		{
			this._areYouSurePopup.PostStateMachineEvent("showSure");
		}

		public void AreYouSurePopup_EmptySure()
		{
			this._areYouSurePopup.PostStateMachineEvent("emptySure");
		}

		public void BtnPurchase_NoSoundHover()
		{
			this._btnPurchase.PostStateMachineEvent("noSoundHover");
		}

		public void BtnPurchase_YesSoundHover()
		{
			this._btnPurchase.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnPurchase_Up()
		{
			this._btnPurchase.PostStateMachineEvent("up");
		}

		public void BtnClose_NoSoundHover()
		{
			this._btnClose.PostStateMachineEvent("noSoundHover");
		}

		public void BtnClose_YesSoundHover()
		{
			this._btnClose.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnClose_Up()
		{
			this._btnClose.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			// Lookups run parent before child: txtYourPrize is searched for inside prizeContainer,
			// and txtPurchaseNow inside the purchase button.
			this._areYouSurePopup = this._sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("AreYouSurePopup");
			this._txtYouCanWinUp = this._areYouSurePopup.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtYouCanWinUp");
			this._prizeContainer = this._areYouSurePopup.FindById<Monosyne.Scene.V3.ContainerNode>("prizeContainer");
			this._txtNextChance = this._areYouSurePopup.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtNextChance");
			this._txtTheChallenge = this._areYouSurePopup.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTheChallenge");
			this._btnPurchase = this._areYouSurePopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnPurchase");
			this._btnClose = this._areYouSurePopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnClose");
			this._txtYourPrize = this._prizeContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtYourPrize");
			this._txtPurchaseNow = this._btnPurchase.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtPurchaseNow");
			base.InitializeComponents();
		}
		#endregion // generated
	}
}
