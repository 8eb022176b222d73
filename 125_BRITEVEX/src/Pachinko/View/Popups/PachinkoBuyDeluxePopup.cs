/*
 * Shows the deluxe-purchase upsell popup built from a scene object, in one of two states: a
 * plural-aware green-ball count for the VIP view, or a bare ball count for the inner-circle view.
 * InitializeComponents resolves every node field by id, and the constructor then subscribes to the
 * buttons, so the fields must already be assigned when the constructor body runs. Both price
 * buttons raise the base BuyClicked event with the PachinkoDeluxePurchase source. SetBuyButton
 * decides which price button is shown, and SetPrice writes one formatted price to both labels.
 * Each public setter ends by posting a named state-machine event that switches the popup's visual
 * state.
 */
using PaymentPageTemplate.API;
using BRITEVEX.Localization.API.PluralText;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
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
	[SceneResource("PachinkoWinPopups/sceneUpSalePopup@.object", ScreenConstructor.FromObject, SceneVersion.V45)]
	public class PachinkoBuyDeluxePopup : PachinkoBuyDeluxePopupBase // generated
	{
		public const string PopupName = "BallinkoBuyDeluxePopup"; // generated
		/// <summary>
		/// Holds the resolver returned by InitFromArt, which SetPrasUI uses to pick a text template
		/// for a given ball count.
		/// </summary>
		private readonly IPluralTextResolver _textResolver;

	    #region [generated] [Popups/sceneUpSalePopup@.object]

		public Monosyne.Scene.V3.ControlNode _upSalePopUp;
		public Monosyne.Scene.V3.Widgets.ButtonNode _btnClose;
		public Monosyne.Scene.V3.BitmapTextNode _txtPlayAgaine;
		public Monosyne.Scene.V3.BitmapTextNode _txtPlayAgainWith;
		public Monosyne.Scene.V3.ContainerNode _btnPrice;
		public Monosyne.Scene.V3.ControlNode _extraBenefitsBoxContainer;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls;
		public Monosyne.Scene.V3.ContainerNode _texts;
		public Monosyne.Scene.V3.Widgets.ButtonNode _btnPricebtnPrice;
		public Monosyne.Scene.V3.Widgets.ButtonNode _btnPriceSb;
		public Monosyne.Scene.V3.ContainerNode _extraBenefitsBox;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_one;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_other;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_many;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_few;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_two;
		public Monosyne.Scene.V3.BitmapTextNode _txtGreenBalls_zero;
		public Monosyne.Scene.V3.BitmapTextNode _btnPricetxtPrice;
		public Monosyne.Scene.V3.BitmapTextNode _btnPriceSbtxtPrice;


        /// <summary>
        /// Gives the base class the container node located by InitializeComponents.
        /// </summary>
        public override Monosyne.Scene.V3.ControlNode ExtraBenefitsBoxContainer { get { return _extraBenefitsBoxContainer; } }

		public PachinkoBuyDeluxePopup(Monosyne.Scene.V3.ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, IPluralTextResolver textResolver, ICurrencyFormatter currencyFormatter)
			: base(node, contentManager, currencyFormatter)
		{
			// Both price buttons share one handler, and every subscription here has a matching
			// unsubscription in Dispose.
			_btnClose.Clicked += ClosePopupEvent;
		    _btnPriceSb.Clicked += OnBuyClicked;
			_btnPricebtnPrice.Clicked += OnBuyClicked;

			// The pattern matches the ids of the six txtGreenBalls_* nodes, whose suffixes are the
			// CLDR plural category names zero, one, two, few, many and other.
			_textResolver = textResolver.InitFromArt(this, "txtGreenBalls_{0}");
		}

		private void OnBuyClicked()
		{
			// The source type is the same whichever price button was clicked.
			RaiseBuyClicked(TransactionSourceType.PachinkoDeluxePurchase);
		}

		private void ClosePopupEvent()
		{
			// Closes the popup with Unit.Nothing as its result, because this popup returns no
			// value.
			DoClose(Unit.Nothing);
		}

        public override void SetPrice(PaymentPageTemplateOptionModel paymentOption)
        {
	        // The price is formatted once and written to both labels, so the hidden button still
	        // carries the right text if SetBuyButton later changes which one is shown.
	        string costWithSign = _currencyFormatter.FormatCostWithSign(paymentOption);
	        _btnPricetxtPrice.TextLineRenderer.Text = costWithSign;
	        _btnPriceSbtxtPrice.TextLineRenderer.Text = costWithSign;
			
		}

		public override void SetBuyButton(bool canBePurchaseWithSlotoBucks)
		{
			// Visible and Hidden are set together and always to opposite values; true hides the
			// _btnPrice container and shows _btnPriceSb, and false does the reverse.
			_btnPrice.Visible = !canBePurchaseWithSlotoBucks;
			_btnPrice.Hidden = canBePurchaseWithSlotoBucks;
			_btnPriceSb.Visible = canBePurchaseWithSlotoBucks;
			_btnPriceSb.Hidden = !canBePurchaseWithSlotoBucks;
		}
		
        public override void SetPrasUI(int balls)
        {
	        // The resolver picks a template for the count, and string.Format puts the number in
	        // place of {0}; for example, balls = 3 fills the chosen template with "3". Posting
	        // showUpSaleVip afterwards switches the popup to the VIP view.
	        _txtGreenBalls.TextLineRenderer.Text = string.Format(_textResolver.Resolve(balls), balls.ToStringFast());
	        UpSalePopUp_ShowUpSaleVip();
        }

	    public override void SetInnerCirclePrasUI(int balls)
	    {
		    // Unlike SetPrasUI, this writes only the number with no plural template, then switches
		    // the popup to the inner-circle view.
		    _txtPlayAgainWith.TextLineRenderer.Text = balls.ToStringFast();
		    UpSalePopUp_ShowUpSaleInnerCircle();
	    }

	    protected override void Dispose(bool disposing)
		{
			// Detaches the same three handlers attached in the constructor before the base class
			// disposes the scene.
			_btnClose.Clicked -= ClosePopupEvent;
		    _btnPricebtnPrice.Clicked -= OnBuyClicked;
		    _btnPriceSb.Clicked -= OnBuyClicked;
			base.Dispose(disposing);
		}

		/// <summary>
		/// The helpers below each post one event to a node's state machine, and the event strings
		/// must match the names defined in the scene.
		/// </summary>
		public void UpSalePopUp_ShowUpSale()
		{
			this._upSalePopUp.PostStateMachineEvent("showUpSale");
		}

		public void UpSalePopUp_ShowUpSaleVip()
		{
			this._upSalePopUp.PostStateMachineEvent("showUpSaleVip");
		}

		public void UpSalePopUp_ShowUpSaleInnerCircle()
		{
			this._upSalePopUp.PostStateMachineEvent("showUpSaleInnerCircle");
		}

		public void UpSalePopUp_EmptyUpSale()
		{
			this._upSalePopUp.PostStateMachineEvent("emptyUpSale");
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

		public void BtnPricebtnPrice_NoSoundHover()
		{
			this._btnPricebtnPrice.PostStateMachineEvent("noSoundHover");
		}

		public void BtnPricebtnPrice_YesSoundHover()
		{
			this._btnPricebtnPrice.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnPricebtnPrice_Up()
		{
			this._btnPricebtnPrice.PostStateMachineEvent("up");
		}

		public void BtnPriceSb_NoSoundHover()
		{
			this._btnPriceSb.PostStateMachineEvent("noSoundHover");
		}

		public void BtnPriceSb_YesSoundHover()
		{
			this._btnPriceSb.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnPriceSb_Up()
		{
			this._btnPriceSb.PostStateMachineEvent("up");
		}

		public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
		{
			this._extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");
		}

		public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
		{
			this._extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");
		}

		protected override void InitializeComponents()
		{
			// Lookups run parent before child: _upSalePopUp comes from the scene object, most
			// nodes come from it, the two price buttons come from _btnPrice, and the ball texts
			// come from _texts. Both price labels use the id "txtPrice", so each one must be
			// searched for inside its own button. base.InitializeComponents runs only after all
			// fields are set.
			this._upSalePopUp = this._sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("UpSalePopUp");
			this._btnClose = this._upSalePopUp.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnClose");
			this._txtPlayAgaine = this._upSalePopUp.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtPlayAgaine");
			this._txtPlayAgainWith = this._upSalePopUp.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtPlayAgainWith");
			this._btnPrice = this._upSalePopUp.FindById<Monosyne.Scene.V3.ContainerNode>("btnPrice");
			this._extraBenefitsBoxContainer = this._upSalePopUp.FindById<Monosyne.Scene.V3.ControlNode>("ExtraBenefitsBoxContainer");
			this._txtGreenBalls = this._upSalePopUp.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls");
			this._texts = this._upSalePopUp.FindById<Monosyne.Scene.V3.ContainerNode>("texts");
			this._btnPricebtnPrice = this._btnPrice.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnPrice");
			this._btnPriceSb = this._btnPrice.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnPriceSb");
			this._extraBenefitsBox = this._extraBenefitsBoxContainer.FindById<Monosyne.Scene.V3.ContainerNode>("ExtraBenefitsBox");
			this._txtGreenBalls_one = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_one");
			this._txtGreenBalls_other = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_other");
			this._txtGreenBalls_many = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_many");
			this._txtGreenBalls_few = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_few");
			this._txtGreenBalls_two = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_two");
			this._txtGreenBalls_zero = this._texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtGreenBalls_zero");
			this._btnPricetxtPrice = this._btnPricebtnPrice.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtPrice");
			this._btnPriceSbtxtPrice = this._btnPriceSb.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtPrice");
			base.InitializeComponents();
		}

		/// <summary>
		/// These read back the text currently shown by each plural template node.
		/// </summary>
		public string TxtGreenBallsOneText { get { return this._txtGreenBalls_one.GetVisualText(); } }
		public string TxtGreenBallsOtherText { get { return this._txtGreenBalls_other.GetVisualText(); } }
		public string TxtGreenBallsManyText { get { return this._txtGreenBalls_many.GetVisualText(); } }
		public string TxtGreenBallsFewText { get { return this._txtGreenBalls_few.GetVisualText(); } }
		public string TxtGreenBallsTwoText { get { return this._txtGreenBalls_two.GetVisualText(); } }
		public string TxtGreenBallsZeroText { get { return this._txtGreenBalls_zero.GetVisualText(); } }
		#endregion // generated
	}
}
