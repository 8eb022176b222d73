/*
 * Drives a pachinko pin's looks by posting named events to the state machines of two child nodes,
 * gamePin and pinView, found in its scene object. The IPinView methods pass through to the
 * GamePin_ and PinView_ methods. All of these use the fields set in InitializeComponents, so they
 * need that call to have run first.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.Pachinko.View.Pins
{
    [SceneResource("Pachinko/scenePin.object", ScreenConstructor.AbstractVersionThree, SceneVersion.One)]
    public class PachinkoGamePinView : UIControlV3, IPinView
    {
        public ControlNode _gamePin;
        public ControlNode _pinView;

        public PachinkoGamePinView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void HighlightGreen()
        {
            GamePin_ShowGreenPin();
        }

        public void HighlightRed()
        {
            GamePin_ShowRedPin();
        }

        public void ToDeluxe()
        {
            PinView_DeluxePin();
        }

        public void Blink()
        {
        }

        public AbstractNode Node
        {
            // The control itself is the scene node given to IPinView callers.
            get { return this; }
        }

        public void GamePin_StaticPin()
        {
            _gamePin.PostStateMachineEvent("staticPin");
        }

        public void GamePin_ShowGreenPin()
        {
            _gamePin.PostStateMachineEvent("showGreenPin");
        }

        public void GamePin_ShowRedPin()
        {
            _gamePin.PostStateMachineEvent("showRedPin");
        }

        public void PinView_RegularPin()
        {
            _pinView.PostStateMachineEvent("regularPin");
        }

        public void PinView_DeluxePin()
        {
            _pinView.PostStateMachineEvent("deluxePin");
        }

        protected override void InitializeComponents()
        {
            _gamePin = _sceneObject.FindById<ControlNode>("gamePin");
            // pinView is searched under gamePin rather than the scene root, so it must sit inside
            // gamePin, and this lookup must follow the one above.
            _pinView = _gamePin.FindById<ControlNode>("pinView");

            base.InitializeComponents();
        }
    }
}
