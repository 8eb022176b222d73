/*
 * No-tickets-left popup that binds a back button, a content text and the button's label. The
 * "outOfTicketsText" asset key is routed into the content line, and the graphics handler
 * dictionary is empty. The back button is registered as the close button, and BtnBack_Up sends it
 * "up" from code.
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

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/NoTicketsLeft/sceneNoTicketsLeft@.object")]
    public class DoorsGameLoseView : PopupV3<Monosyne.Unit>, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public ButtonNode _btnBack;
        public BitmapTextNode _contentTxt;
        public BitmapTextNode _txtBtn;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameLoseView(ContainerNode node, IHierarchicContentManager contentManager)
        : base(node, contentManager)
        {
            // The handler reads _contentTxt when it runs, so the text only shows once
            // InitializeComponents has bound the node.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "outOfTicketsText", s => _contentTxt.TextLineRenderer.Text = s }
            };
            // _btnBack must be bound by this point, because HandleCloseButton receives its current
            // value.
            HandleCloseButton(_btnBack);
        }

        public void BtnBack_Up()
        {
            _btnBack.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _btnBack = this._sceneObject.FindById<ButtonNode>("btnBack");
            _contentTxt = this._sceneObject.FindById<BitmapTextNode>("contentTxt");
            // The label lookup runs inside _btnBack, so the button must be found first.
            _txtBtn = this._btnBack.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
