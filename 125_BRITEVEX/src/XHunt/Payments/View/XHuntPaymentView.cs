/*
 * The arena purchase popup. The constructor wires the buy button to the BuyClicked event and the
 * back button to the popup's close handling. It also creates the arena header view and a sprite
 * node for the buy button background, and attaches both under their placeholders. Setters change
 * the price text, the buy button sprite and a web-loaded background. Setting the background also
 * switches the bgStates node to its dynamic state. The header view and the items container are
 * exposed as properties, and the other methods post named state-machine events to bgStates and the
 * two buttons.
 */
using System;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.Extensions;
using SF.Common.Network;
using SF.Common.Threading;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.View;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Arena.View;

namespace BRITEVEX.XHunt.Payments.View
{
    [SceneResource("XHunt/Arena/PurchaseScreen/sceneXHuntPurchaseScreen@.object", ScreenConstructor.Framework, SceneVersion.V3)]
    public class XHuntPaymentView : PopupV3<Unit>, IXHuntPaymentView
    {
        private readonly IWebImageLoader _loader;
        private readonly Game _game;
        private readonly XHuntArenaHeaderView _headerView;
        private readonly SpriteFrameSheetReferenceNode _buyBtnBackground;

        /// <summary>
        /// Starts with an empty handler, so the click forwarding can invoke it before anything
        /// subscribes without a null check.
        /// </summary>
        public event Action BuyClicked = () => { };

        public ControlNode _bgStates;
        public ContainerNode _itemsPlaceholder;
        public ContainerNode _headerPlace;
        public ButtonNode _buyBtn;
        public ButtonNode _backBtn;
        public ContainerNode _bgPlaceholder;
        public ContainerNode _btnBgPlaceholder;
        public BitmapTextNode _buyBtnTxt;

        public XHuntPaymentView(ContainerNode node, [NotNull] IHierarchicContentManager contentManager,
            [NotNull] IWebImageLoader loader, Game game, IUIFactory uiFactory)
            : base(node, contentManager)
        {
            _loader = loader;
            _game = game;

            // Button clicks are forwarded as BuyClicked, so listeners never deal with the button
            // node directly.
            _buyBtn.Clicked += () => BuyClicked();
            HandleCloseButton(_backBtn);
            // The header is created through the UI factory and attached under HeaderPlace below;
            // HeaderView exposes it through its interface.
            _headerView = uiFactory.Create<XHuntArenaHeaderView>(false);
            _buyBtnBackground = new SpriteFrameSheetReferenceNode(game);
            _btnBgPlaceholder.AddChild(_buyBtnBackground);
            _headerPlace.AddChild(_headerView);
        }

        /// <summary>
        /// Left empty on purpose: all setup happens in the constructor and InitializeComponents.
        /// </summary>
        protected override void OnInitialize()
        {
        }

        public void SetPriceText(string txt)
        {
            _buyBtnTxt.TextRenderer.Text = txt;
        }

        /// <summary>
        /// Creates a new web image node for the url, adds it to bgPlaceholder, and then posts the
        /// dynamic event so that bgStates shows the loaded background.
        /// </summary>
        public void SetBackground(string url)
        {
            var image = new WebImageNode(_game, _loader, editorMode: true)
            {
                Url = url
            };
            _bgPlaceholder.AddChild(image);
            BgStates_Dynamic();
        }

        public void SetBuyButtonBackground(SpriteFrameSheet frameSheet)
        {
            _buyBtnBackground.SetSpriteFrameSheet(frameSheet);
        }

        public IXHuntArenaHeaderView HeaderView => _headerView;
        /// <summary>
        /// Exposes the items container so other code can place content, such as a rewards table,
        /// inside the popup.
        /// </summary>
        public ContainerNode RewardsPlaceholder => _itemsPlaceholder;
        public void BgStates_Default()
        {
            _bgStates.PostStateMachineEvent("default");
        }
        public void BgStates_Dynamic()
        {
            _bgStates.PostStateMachineEvent("dynamic");
        }
        public void BuyBtn_NoSoundHover()
        {
            _buyBtn.PostStateMachineEvent("noSoundHover");
        }
        public void BuyBtn_YesSoundHover()
        {
            _buyBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void BuyBtn_Up()
        {
            _buyBtn.PostStateMachineEvent("up");
        }
        public void BuyBtn_Dis()
        {
            _buyBtn.PostStateMachineEvent("dis");
        }
        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent("noSoundHover");
        }
        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }
        public void BackBtn_Dis()
        {
            _backBtn.PostStateMachineEvent("dis");
        }

		/// <summary>
		/// bgPlaceholder is looked up inside bgStates, and btnBgPlaceholder and buyBtnTxt inside
		/// buyBtn, so those parents have to be found first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_bgStates = _sceneObject.FindById<ControlNode>("bgStates");
			_itemsPlaceholder = _sceneObject.FindById<ContainerNode>("itemsPlaceholder");
			_headerPlace = _sceneObject.FindById<ContainerNode>("HeaderPlace");
			_buyBtn = _sceneObject.FindById<ButtonNode>("buyBtn");
			_backBtn = _sceneObject.FindById<ButtonNode>("backBtn");
			_bgPlaceholder = _bgStates.FindById<ContainerNode>("bgPlaceholder");
			_btnBgPlaceholder = _buyBtn.FindById<ContainerNode>("btnBgPlaceholder");
			_buyBtnTxt = _buyBtn.FindById<BitmapTextNode>("buyBtnTxt");
			base.InitializeComponents();
		}
	}
}
