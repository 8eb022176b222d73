/*
 * Shows a super-win popup that displays a coin amount and fills its logo and description from
 * dynamic assets by key. The constructor wires the collect button to close the popup and builds
 * one graphic handler and one text handler. InitializeComponents resolves the nodes that those
 * handlers and SetCoinsAmount write to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/SuperWin/sceneSuperWinPopup@.object", ScreenConstructor.Windowed, SceneVersion.v2)]
    public class BlastGameSuperWinPopup : BlastGameBigWinPopup, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers {
            get { return _customTextsAssetsHandlers; }
        }

        public ControlNode _superWin;
        public ButtonNode _btnCollect;
        public BitmapTextNode _txtCoinsAmount;
        public RenderStatesNode _logoCoutainer;
        public BitmapTextNode _txtDescription;
        public BitmapTextNode _txt_btn;

        public BlastGameSuperWinPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
            // Pressing collect closes the popup.
            HandleCloseButton(_btnCollect);
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>> {
                { "logoUrl", InitLogo }
            };
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>> {
                { "superWinDescriptionText", InitDescriptionText }
            };
        }

        /// <summary>
        /// Clears the container recursively before adding the new image, so a repeated logo asset
        /// replaces the old one instead of stacking, and makes the container visible.
        /// </summary>
        private void InitLogo(Stream stream)
        {
            var imageStreamNode = new ImageStreamNode(Game);
            imageStreamNode.SetStream(stream);
            _logoCoutainer.Visible = true;
            _logoCoutainer.RemoveAllChildren(ComponentRemoveMode.Recursively);
            _logoCoutainer.AddChild(imageStreamNode);
        }

        private void InitDescriptionText(string descriptionData)
        {
            // Overwrites the description line with the asset text as given.
            _txtDescription.TextLineRenderer.Text = descriptionData;
        }

        /// <summary>
        /// Writes the amount through ToCommaSeparatedString into the coins text; within this class
        /// this is the only place the coins label is set.
        /// </summary>
        protected override void SetCoinsAmount(double coinsAmount) {
            _txtCoinsAmount.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        public void BtnCollect_Up() {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every node is searched under the SuperWin root, and txt_btn inside the collect
            // button, so the button must be found first; base.InitializeComponents runs after the
            // fields are set.
            _superWin = _sceneObject.FindById<ControlNode>("SuperWin");
            _btnCollect = _superWin.FindById<ButtonNode>("btnCollect");
            _txtCoinsAmount = _superWin.FindById<BitmapTextNode>("txtCoinsAmount");
            _logoCoutainer = _superWin.FindById<RenderStatesNode>("logoCoutainer");
            _txtDescription = _superWin.FindById<BitmapTextNode>("txtDescription");
            _txt_btn = _btnCollect.FindById<BitmapTextNode>("txt_btn");
            base.InitializeComponents();
        }
    }
}
