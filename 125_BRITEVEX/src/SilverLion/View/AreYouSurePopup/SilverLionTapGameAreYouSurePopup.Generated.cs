/*
 * Binds the popup's scene nodes to typed fields and wraps each state-machine event that the popup,
 * buy button and close button accept in a named method. InitializeComponents must run before any
 * wrapper is called, because every wrapper posts its event through a field that
 * InitializeComponents fills. Each wrapper only forwards a fixed event name, such as "show" to the
 * popup node.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
namespace BRITEVEX.SilverLion.View.AreYouSurePopup
{
	public partial class SilverLionTapGameAreYouSurePopup
	{
		// Children      
		/// <summary>
		/// Zone layout: popup.
		/// </summary>
		public ControlNode _popup;
		public ButtonNode _buyBtn;
		public BitmapTextNode _txt_coins;
		public BitmapTextNode _txt_gems;
		public BitmapTextNode _txtYouCouldWinUpTo;
		public ButtonNode _closeBtn;
		public BitmapTextNode _txt_price;



		// State machine - popup      
		public void Popup_Default()
		{
			_popup.PostStateMachineEvent("default");
		}

		public void Popup_Show()
		{
			_popup.PostStateMachineEvent("show");
		}

		public void Popup_Hide()
		{
			_popup.PostStateMachineEvent("hide");
		}

		// State machine - buyBtn      
		public void BuyBtn_Up()
		{
			_buyBtn.PostStateMachineEvent("up");
		}

		// State machine - closeBtn      
		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void CloseBtn_Hide()
		{
			_closeBtn.PostStateMachineEvent("hide");
		}

		protected override void InitializeComponents()
		{
			// The popup node is found first because the other nodes are looked up beneath it, and
			// the price text is looked up beneath the buy button, so this lookup order must be
			// kept.
			this._popup = this._sceneObject.FindById<ControlNode>("popup");
			this._buyBtn = this._popup.FindById<ButtonNode>("buyBtn");
			this._txt_coins = this._popup.FindById<BitmapTextNode>("txt_coins");
			this._txt_gems = this._popup.FindById<BitmapTextNode>("txt_gems");
			this._txtYouCouldWinUpTo = this._popup.FindById<BitmapTextNode>("txtYouCouldWinUpTo");
			// The scene id here is "CloseBtn" with a capital C, unlike the lowercase ids around
			// it.
			this._closeBtn = this._popup.FindById<ButtonNode>("CloseBtn");
			this._txt_price = this._buyBtn.FindById<BitmapTextNode>("txt_price");
			base.InitializeComponents();
		}
	}
}
