/*
 * Shows the grand-win popup: a collect button, a coin amount, a description and a logo slot,
 * building on the big-win popup base. Two handler tables connect external assets to the view. The
 * key "logoUrl" sends an image stream to InitLogo, and "blastGameName" sends a string to
 * InitDescriptionText. InitializeComponents finds the nodes before the constructor body runs,
 * which then registers the collect button as the close button and fills both tables. The coin
 * amount comes in through the SetCoinsAmount override and is written as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/GrandWin/sceneGrandWinPopup@.object", ScreenConstructor.Fullscreen, SceneVersion.V3)]
    public class BlastGameGrandWinPopup : BlastGameBigWinPopup, ICustomizableViewItem
    {
        /// <summary>
        /// Both tables are readonly and filled once in the constructor. Their keys are the asset
        /// names that external code looks up.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        public ControlNode _grandWinPopup;
        public MultilineBitmapTextNode _txtDescription;
        public ButtonNode _btnCollect;
        public BitmapTextNode _txtCoinsAmount;
        /// <summary>
        /// Holds the logo. It is made visible only when a logo stream arrives.
        /// </summary>
        public RenderStatesNode _logoCoutainer;
        public BitmapTextNode _txt_you_won;
        public BitmapTextNode _txt_btn;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        public BlastGameGrandWinPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Depends on _btnCollect already being resolved by InitializeComponents.
            HandleCloseButton(_btnCollect);

            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {"logoUrl", InitLogo}
            };

            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                {"blastGameName", InitDescriptionText}
            };
        }
        
        /// <summary>
        /// Wraps the stream in a new image node and makes the container visible. It then detaches
        /// the current children before adding the image, so repeated calls show only the latest
        /// logo.
        /// </summary>
        private void InitLogo(Stream stream)
        {
            var image = new ImageStreamNode(Game);
            image.SetStream(stream);

            _logoCoutainer.Visible = true;

            // DetachOnly takes the old children out of the tree, using the detach removal mode.
            _logoCoutainer.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.DetachOnly);
            _logoCoutainer.AddChild(image);
        }
        
        private void InitDescriptionText(string descriptionData)
        {
            // Writes into the multiline text block renderer, which differs from the single-line
            // renderers used elsewhere.
            _txtDescription.TextBlockRenderer.Text = descriptionData;
        }

        /// <summary>
        /// Replaces the base hook and writes the amount into _txtCoinsAmount as comma-separated
        /// text.
        /// </summary>
        protected override void SetCoinsAmount(double coinsAmount)
        {
            _txtCoinsAmount.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every lookup below _grandWinPopup searches inside it, except txt_btn, which searches
            // inside the collect button.
            _grandWinPopup = _sceneObject.FindById<ControlNode>("GrandWinPopup");
_txtDescription = _grandWinPopup.FindById<MultilineBitmapTextNode>("txtDescription");
_btnCollect = _grandWinPopup.FindById<ButtonNode>("btnCollect");
_txtCoinsAmount = _grandWinPopup.FindById<BitmapTextNode>("txtCoinsAmount");
_logoCoutainer = _grandWinPopup.FindById<RenderStatesNode>("logoCoutainer");
_txt_you_won = _grandWinPopup.FindById<BitmapTextNode>("txt_you_won");
_txt_btn = _btnCollect.FindById<BitmapTextNode>("txt_btn");

            base.InitializeComponents();
        }
    }
}
