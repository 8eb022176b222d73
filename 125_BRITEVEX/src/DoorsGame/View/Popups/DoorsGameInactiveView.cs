/*
 * Popup for the inactive state that binds a tutorial container and the header text, description
 * text, close button and button label inside it. Two text asset keys route strings to the header
 * and description, and the graphics handler dictionary is empty. The close button is registered
 * through HandleCloseButton.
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
    [SceneResourceAttribute("DoorsGame/Popups/Inactive/sceneDoorsGameInactive@.object")]
    public class DoorsGameInactiveView : PopupV3<Monosyne.Unit>, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public ContainerNode _tutorialContainer;
        public MultilineBitmapTextNode _contentTxt2;
        public BitmapTextNode _contentTxt1;
        public ButtonNode _btnClose;
        public BitmapTextNode _txtBtn;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameInactiveView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The header is a single-line node written through TextLineRenderer, while the
            // description is a MultilineBitmapTextNode written through TextRenderer. Each lambda
            // reads its field when it is invoked.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "inactiveStatePopupHeader", s => _contentTxt1.TextLineRenderer.Text = s},
                { "inactiveStatePopupDescription", s => _contentTxt2.TextRenderer.Text = s}
            };
            // _btnClose is passed by value, so it has to be bound already when the constructor
            // gets here.
            HandleCloseButton(_btnClose);
        }

        /// <summary>
        /// Sends "up" to the close button's state machine from code.
        /// </summary>
        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Every node except the container is found under _tutorialContainer, and the label is
        /// found under _btnClose, so the container and then the button must be bound before their
        /// children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tutorialContainer = _sceneObject.FindById<ContainerNode>("tutorialContainer");
            _contentTxt2 = _tutorialContainer.FindById<MultilineBitmapTextNode>("contentTxt2");
            _contentTxt1 = _tutorialContainer.FindById<BitmapTextNode>("contentTxt1");
            _btnClose = _tutorialContainer.FindById<ButtonNode>("btnClose");
            _txtBtn = _btnClose.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
