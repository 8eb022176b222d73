/*
 * Shows a welcome popup whose picture arrives as a dynamic graphic asset under a single key, with
 * an OK button that closes it. It registers no text asset handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/Welcome/sceneWelcomePopup@.object", ScreenConstructor.Windowed, SceneVersion.v2)]
    public class BlastGameWelcomePopup : PopupV3<Unit>, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers {
            // Returns a fresh empty dictionary on every access, so there are no text handlers, and
            // anything added to the returned instance is discarded.
            get { return new Dictionary<string, Action<string>>(); }
        }

        public BlastGameWelcomePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>> {
                {"welcomeScreenUrl", InitWelcomeScreen }
            };
            // Pressing OK closes the popup.
            HandleCloseButton(_btnOk);
        }

        private void InitWelcomeScreen(Stream stream)
        {
            // Clears welcomeInfo recursively before adding the new image, so only the latest
            // welcome picture is shown, and makes it visible.
            var imageStreamNode = new ImageStreamNode(Game);
            imageStreamNode.SetStream(stream);
            _welcomeInfo.Visible = true;
            _welcomeInfo.RemoveAllChildren(ComponentRemoveMode.Recursively);
            _welcomeInfo.AddChild(imageStreamNode);
        }

        public ButtonNode _btnOk;
        public ControlNode _welcomeInfo;
        public ContainerNode _goBlastTxt;
        public BitmapTextNode _txtBtn;

        public void BtnOk_Up() {
            this._btnOk.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents() {
            // goBlastTxt is found inside the OK button and txtBtn inside goBlastTxt, so this
            // lookup order must be kept; base runs last.
            this._btnOk = _sceneObject.FindById<ButtonNode>("btnOk");
            this._welcomeInfo = _sceneObject.FindById<ControlNode>("welcomeInfo");
            this._goBlastTxt = _btnOk.FindById<ContainerNode>("goBlastTxt");
            this._txtBtn = this._goBlastTxt.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
