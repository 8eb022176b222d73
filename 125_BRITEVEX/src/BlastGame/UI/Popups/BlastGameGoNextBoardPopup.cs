/*
 * Builds a full-screen popup with two text lines and an OK button from the scene resource named in
 * the attribute. InitializeComponents looks up each node by id, walking down from the root control
 * to the line containers and then to the text nodes inside them, and then calls the base. The
 * constructor registers the OK button as the close button. The popup supplies no custom graphic or
 * text handlers.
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
    [SceneResource("BlastGame/Popups/GoNextBoard/sceneGoNextBoardPopup@.object", ScreenConstructor.Fullscreen, SceneVersion.V3)]
    public class BlastGameGoNextBoardPopup : PopupV3<Unit>, ICustomizableViewItem
    {
        /// <summary>
        /// These are assigned only in InitializeComponents. Each lookup searches inside a node
        /// found earlier, so a parent must be assigned before its children.
        /// </summary>
        public ControlNode _goNextBoardPopup;
        public ContainerNode _txtNextBordLine1;
        public ContainerNode _txtNextBordLine2;
        public ButtonNode _btnOk;
        public BitmapTextNode _txt_line1;
        public BitmapTextNode _txt_line2;
        public BitmapTextNode _btn_text_mc;
        
        
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers { get { return _customGraphicAssetsHandlers; } }
        /// <summary>
        /// Stays empty, because this class never adds an entry.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();


        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            // Builds a new empty dictionary on every read, so anything added through this property
            // is not kept.
            get { return new Dictionary<string, Action<string>>(); }
        }

        public BlastGameGoNextBoardPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Needs _btnOk to be assigned already by the time the base constructor returns.
            HandleCloseButton(_btnOk);
        }

        public void BtnOk_Up()
        {
            _btnOk.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            
                _goNextBoardPopup = _sceneObject.FindById<ControlNode>("GoNextBoardPopup");
_txtNextBordLine1 = _goNextBoardPopup.FindById<ContainerNode>("txtNextBordLine1");
_txtNextBordLine2 = _goNextBoardPopup.FindById<ContainerNode>("txtNextBordLine2");
_btnOk = _goNextBoardPopup.FindById<ButtonNode>("btnOk");
_txt_line1 = _txtNextBordLine1.FindById<BitmapTextNode>("txt_line1");
_txt_line2 = _txtNextBordLine2.FindById<BitmapTextNode>("txt_line2");
_btn_text_mc = _btnOk.FindById<BitmapTextNode>("btn_text_mc");

            // Runs after all fields are set, so base logic can use them.
            base.InitializeComponents();
        }
    }
}
