/*
 * An info popup about jackpot stages and the super jackpot. Both the OK button and the close
 * button close it through HandleCloseButton. MultiSceneResource lists two scene files and
 * SceneResource names the super one. The ids looked up in InitializeComponents therefore have to
 * exist in whichever scene gets loaded. The public methods post hover and release events to the
 * two buttons.
 */
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;

namespace BRITEVEX.Jackpot.View
{
    [MultiSceneResource(SceneVersion.V3, new[]
    {
        "Jackpot/Popups/sceneJackpotInfoPopup@.object",
        "Jackpot/SuperPopups/sceneSuperJackpotInfoPopup@.object",
    })]
    [SceneResource("Jackpot/SuperPopups/sceneSuperJackpotInfoPopup@.object", ScreenConstructor.Type2)]
    public class JackpotInfoPopup : PopupV3<Unit>
    {
        // The text nodes from here to _txtSuperJackpot are looked up from the scene. Nothing in
        // this file writes to them, so they show the text authored in the scene.
        public MultilineBitmapTextNode _txtHigherBets;
        public MultilineBitmapTextNode _txtJackpotStagesDescription;
        public MultilineBitmapTextNode _txtSuperJackpotDescription;
        public BitmapTextNode _txtJackpotStages;
        public BitmapTextNode _txtSuperJackpot;
        public ButtonNode _okBtn;
        public ButtonNode _closeBtn;

        // Uses _closeBtn and _okBtn, so it relies on InitializeComponents having assigned them
        // before this body runs.
        public JackpotInfoPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            base.HandleCloseButton(_closeBtn);
            // Wiring both buttons through the same handler gives OK and close the same closing
            // behaviour.
            base.HandleCloseButton(_okBtn);
        }

        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents ()
		{
			_txtHigherBets = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtHigherBets");
			_txtJackpotStagesDescription = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtJackpotStagesDescription");
			_txtSuperJackpotDescription = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtSuperJackpotDescription");
			_txtJackpotStages = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtJackpotStages");
			_txtSuperJackpot = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtSuperJackpot");
			_okBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("OkBtn");
			_closeBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
			base.InitializeComponents ();
		} // InitializeComponents

    }
}
