/*
 * Defines two coin-shortage popups, bound to separate scenes, that both resolve to
 * OutOfCoinsResult. In each, the buy button closes with BuyCoins and the close button is handed to
 * the base HandleCloseButton. Each InitializeComponents looks up its scene nodes by id, and the
 * constructor body then writes localized texts into them, so the lookups must have happened before
 * that body runs. The public per-button methods only forward named events to that button's state
 * machine.
 */
namespace BRITEVEX.Machines.UI.Popups.OutOfCoins
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using BRITEVEX.TextResources;
    [SceneResource("Popups/SlotPopups/sceneNotEnoughCoinsPopup@.object", ScreenConstructor.V2, SceneVersion.V1)]
	public class NotEnoughCoinsPopup : PopupV3<OutOfCoinsResult>
	{
		public ButtonNode _closeBtn;
		public ControlNode _ring;
		public ButtonNode _buyCoinsBtn;
		public BitmapTextNode _line2Txt;
		public BitmapTextNode _title2Txt;
		public BitmapTextNode _title1Txt;
		public BitmapTextNode _btnName;

		/// <summary>
		/// Wires the close and buy buttons before any text is set. The buy label uses the same
		/// resource as OutOfCoinsPopup, so changing that resource changes both popups.
		/// </summary>
		public NotEnoughCoinsPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
            HandleCloseButton(_closeBtn);
            _buyCoinsBtn.Clicked += () => DoClose(OutOfCoinsResult.BuyCoins);
            _btnName.TextLineRenderer.Text = AppResources.Popups_sceneOutOfCoinsPopup_btnName_BuyCoins;
            _title1Txt.TextLineRenderer.Text = AppResources.Popups_sceneNotEnoughCoinsPopup__title1Txt_YouDontHaveEnough;
            _title2Txt.TextLineRenderer.Text = AppResources.Popups_sceneNotEnoughCoinsPopup__title2Txt_CoinsForThisBet;
        }

		/// <summary>
		/// Each of the six methods below posts a single fixed event name, noSoundHover,
		/// yesSoundHover or up, to the close or buy button's state machine and does nothing else.
		/// </summary>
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

		public void BuyCoinsBtn_NoSoundHover()
		{
            _buyCoinsBtn.PostStateMachineEvent("noSoundHover");
        }

		public void BuyCoinsBtn_YesSoundHover()
		{
            _buyCoinsBtn.PostStateMachineEvent("yesSoundHover");
        }

		public void BuyCoinsBtn_Up()
		{
            _buyCoinsBtn.PostStateMachineEvent("up");
        }

		protected override void InitializeComponents()
		{
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_ring = _sceneObject.FindById<ControlNode>("ring");
			_buyCoinsBtn = _sceneObject.FindById<ButtonNode>("BuyCoinsBtn");
			_line2Txt = _sceneObject.FindById<BitmapTextNode>("Line2Txt");
			_title2Txt = _sceneObject.FindById<BitmapTextNode>("Title2Txt");
			_title1Txt = _sceneObject.FindById<BitmapTextNode>("Title1Txt");
			// The label is looked up from the buy button instead of the scene root, which scopes
			// the search to that button.
			_btnName = _buyCoinsBtn.FindById<BitmapTextNode>("BtnName");
			base.InitializeComponents();
		}
	}

    /// <summary>
    /// Has the same structure as NotEnoughCoinsPopup but for the out-of-coins scene. Only the title
    /// and the buy label get their text in code.
    /// </summary>
    [SceneResource("Popups/SlotPopups/sceneOutOfCoinsPopup@.object", ScreenConstructor.V2, SceneVersion.V1)]
	public class OutOfCoinsPopup : PopupV3<OutOfCoinsResult>
	{
		public ButtonNode _closeBtn;
		public ButtonNode _buyCoinsBtn;
		public BitmapTextNode _titleTxt;
		public BitmapTextNode _line1Txt;
		public BitmapTextNode _line2Txt;
		public BitmapTextNode _btnName;

		public OutOfCoinsPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
            HandleCloseButton(_closeBtn);
            _buyCoinsBtn.Clicked += () => DoClose(OutOfCoinsResult.BuyCoins);
            _btnName.TextLineRenderer.Text = AppResources.Popups_sceneOutOfCoinsPopup_btnName_BuyCoins;
            _titleTxt.TextLineRenderer.Text = AppResources.Popups_sceneOutOfCoinsPopup_titleTxt_YouAreOutOfCoins;
        }

		/// <summary>
		/// These are the same six forwarding methods as above, for this popup's close and buy
		/// buttons.
		/// </summary>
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

		public void BuyCoinsBtn_NoSoundHover()
		{
            _buyCoinsBtn.PostStateMachineEvent("noSoundHover");
        }

		public void BuyCoinsBtn_YesSoundHover()
		{
            _buyCoinsBtn.PostStateMachineEvent("yesSoundHover");
        }

		public void BuyCoinsBtn_Up()
		{
            _buyCoinsBtn.PostStateMachineEvent("up");
        }

		protected override void InitializeComponents()
		{
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_buyCoinsBtn = _sceneObject.FindById<ButtonNode>("BuyCoinsBtn");
			_titleTxt = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
			_line1Txt = _sceneObject.FindById<BitmapTextNode>("Line1Txt");
			_line2Txt = _sceneObject.FindById<BitmapTextNode>("Line2Txt");
			_btnName = _buyCoinsBtn.FindById<BitmapTextNode>("BtnName");
			base.InitializeComponents();
		}
	}
}
