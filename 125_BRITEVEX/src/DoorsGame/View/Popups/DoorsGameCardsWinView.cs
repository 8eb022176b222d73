/*
 * Shows the card-win popup from its scene resource and binds its content text, collect button and
 * button label by id. It exposes two dictionaries that map asset keys to handlers. The text
 * dictionary sends the string for "cardsWinPopupText" into the content text line, and the graphics
 * dictionary starts empty and nothing here adds to it. The collect button is handed to
 * HandleCloseButton in the constructor.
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
    [SceneResourceAttribute("DoorsGame/Popups/CardWin/sceneCardWin@.object")]
    public class DoorsGameCardsWinView : PopupV3<Monosyne.Unit>, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public BitmapTextNode _contentTxt;
        public ButtonNode _collectBtn;
        public BitmapTextNode _txtBtn;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameCardsWinView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The lambda reads _contentTxt each time it runs, not when the dictionary is built, so
            // it works once InitializeComponents has bound the node.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "cardsWinPopupText", s => _contentTxt.TextLineRenderer.Text = s }
            };
            // _collectBtn is passed by value, so it must already be bound when the constructor
            // reaches this line; a null here stays null for HandleCloseButton.
            HandleCloseButton(this._collectBtn);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The label is looked up inside the collect button, so _collectBtn must be found before
        /// _txtBtn, and all lookups finish before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _contentTxt = this._sceneObject.FindById<BitmapTextNode>("contentTxt");
            _collectBtn = this._sceneObject.FindById<ButtonNode>("collectBtn");
            _txtBtn = this._collectBtn.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
