/*
 * Builds the lose popup: three text lines and an OK button, taken from the scene resource in the
 * attribute. InitializeComponents resolves each node by id, going from the root container to the
 * line containers and then to the text nodes inside them. The constructor then registers the OK
 * button as the close button. Apart from the usual up state, the OK button can be moved into hover
 * states with or without sound. The graphic handler table stays empty and the text handler
 * property returns a new empty dictionary each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/Lose/sceneLosePopup@.object", ScreenConstructor.Fullscreen, SceneVersion.V3)]
    public class BlastGameLosePopup : PopupV3<Unit>, ICustomizableViewItem
    {
        /// <summary>
        /// Public references, set only in InitializeComponents. Each one is searched inside a node
        /// resolved before it.
        /// </summary>
        public ContainerNode _losePopupContainer;
        public ContainerNode _txtLoseLine1;
        public ContainerNode _txtLoseLine2;
        public ContainerNode _txtLoseLine3;
        public ButtonNode _btnOk;        
        public BitmapTextNode _txt_line1;
        public BitmapTextNode _txt_line2;
        public BitmapTextNode _txt_line3;
        public BitmapTextNode _txt_btn;
        

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            // Makes a new empty dictionary on every read, so entries added through it are lost.
            get { return new Dictionary<string, Action<string>>(); }
        }


        /// <summary>
        /// Never filled here, so no graphic assets are handled.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public BlastGameLosePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Depends on _btnOk being resolved by the time the base constructor returns.
            HandleCloseButton(_btnOk);
        }

        public void BtnOk_NoSoundHover()
        {
            // Posts the event that puts the button into its hover state without sound.
            _btnOk.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnOk_YesSoundHover()
        {
            _btnOk.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnOk_Up()
        {
            _btnOk.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            
                _losePopupContainer = _sceneObject.FindById<ContainerNode>("LosePopupContainer");
_txtLoseLine1 = _losePopupContainer.FindById<ContainerNode>("txtLoseLine1");
_txtLoseLine2 = _losePopupContainer.FindById<ContainerNode>("txtLoseLine2");
_txtLoseLine3 = _losePopupContainer.FindById<ContainerNode>("txtLoseLine3");
_btnOk = _losePopupContainer.FindById<ButtonNode>("btnOk");
_txt_line1 = _txtLoseLine1.FindById<BitmapTextNode>("txt_line1");
_txt_line2 = _txtLoseLine2.FindById<BitmapTextNode>("txt_line2");
_txt_line3 = _txtLoseLine3.FindById<BitmapTextNode>("txt_line3");
// The button label is searched inside the button itself, not inside the popup container.
_txt_btn = _btnOk.FindById<BitmapTextNode>("txt_btn");

            base.InitializeComponents();
        }
    }
}
