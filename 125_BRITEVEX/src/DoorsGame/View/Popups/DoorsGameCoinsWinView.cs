/*
 * Small coin-win popup built on DoorsGameCoinsPopupBase. It binds the win amount text, content
 * text, collect button, animation container and button label by id, then maps them onto the base
 * class's abstract properties. The count-up animation and click reporting therefore run on these
 * nodes. One text asset key, "coinsWinPopupText", is routed into the content text line; the
 * graphics handler dictionary is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.Implementation;
using Animator = Monosyne.Ext.Utils.Animator;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/SmallWin/sceneSmallWin@.object")]
    public class DoorsGameCoinsWinView : DoorsGameCoinsPopupBase, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public MultilineBitmapTextNode _winTxt;
        public BitmapTextNode _contentTxt;
        public ButtonNode _collectBtn;
        public ControlNode _containerAnimation;
        public BitmapTextNode _txtBtn;
        /// <summary>
        /// These overrides return the bound fields, so the base class's use of CollectButton in its
        /// constructor depends on _collectBtn being set by then.
        /// </summary>
        protected override ButtonNode CollectButton => _collectBtn;
        protected override ContainerNode CoinsAnimationPinPoint => _containerAnimation;
        /// <summary>
        /// The multiline win text is the node the base class fills during the count-up and hides
        /// from HideCoinsAmountView.
        /// </summary>
        protected override AbstractTextRendererNode CoinsText => _winTxt;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameCoinsWinView(ContainerNode node, IHierarchicContentManager contentManager)
        : base(node, contentManager)
        {
            // The handler reads _contentTxt when it is invoked, so the text only lands once
            // InitializeComponents has bound the node.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "coinsWinPopupText", s => _contentTxt.TextLineRenderer.Text = s}
            };
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _winTxt = this._sceneObject.FindById<MultilineBitmapTextNode>("winTxt");
            _contentTxt = this._sceneObject.FindById<BitmapTextNode>("contentTxt");
            _collectBtn = this._sceneObject.FindById<ButtonNode>("collectBtn");
            _containerAnimation = this._sceneObject.FindById<ControlNode>("containerAnimation");
            // The button label is searched inside _collectBtn, so this lookup must come after the
            // button is found.
            _txtBtn = this._collectBtn.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
