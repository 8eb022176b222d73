/*
 * Defines a popup scene with six lines of letter text and a close button, and closes with an empty
 * result when the button is clicked. InitializeComponents looks up every text node and the button
 * by id in the loaded scene. The constructor then wires the click handler, so it relies on those
 * lookups having already run.
 */
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/IntroLetterPopup/sceneIntroLetterPopup.object", screenConstructor: ScreenConstructor.POPUP, SceneVersion.V1)]
    public class ClansMascotIntroLetterView : PopupV3<Unit>
    {
        public BitmapTextNode _txtLine1;

        public MultilineBitmapTextNode _txtLine2;

        public BitmapTextNode _txtLine3;

        public BitmapTextNode _txtLine4;

        public BitmapTextNode _txtLine5;

        public BitmapTextNode _txtLine6;

        public ButtonNode _closeBtn;

        public ClansMascotIntroLetterView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Depends on InitializeComponents having assigned _closeBtn before this constructor
            // body runs; if the field were still null, this subscription would throw.
            _closeBtn.Clicked += ClosePopup;
        }
        
        private void ClosePopup()
        {
            // Closes with Unit.Nothing because the popup carries no data back to whoever opened
            // it.
            DoClose(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        

        protected override void InitializeComponents()
        {
            _txtLine1 = _sceneObject.FindById<BitmapTextNode>("txtLine1");
            // The second line is the only multiline node, so its lookup uses a different node type
            // from the other five.
            _txtLine2 = _sceneObject.FindById<MultilineBitmapTextNode>("txtLine2");
            _txtLine3 = _sceneObject.FindById<BitmapTextNode>("txtLine3");
            _txtLine4 = _sceneObject.FindById<BitmapTextNode>("txtLine4");
            _txtLine5 = _sceneObject.FindById<BitmapTextNode>("txtLine5");
            _txtLine6 = _sceneObject.FindById<BitmapTextNode>("txtLine6");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            base.InitializeComponents();
        }
    }
}
