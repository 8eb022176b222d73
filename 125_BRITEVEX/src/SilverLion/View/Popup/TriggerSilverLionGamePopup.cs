/*
 * Offers the player the Silver Lion game and reports the choice as a bool. The start button closes
 * with true, while the close button and the device back button both close with false through
 * CloseWithFalseResult. Node fields are bound by id in InitializeComponents, which the constructor
 * depends on when it attaches click handlers, and OnShow posts the "show" state event. The other
 * public methods each post one named event to the state machine of the popup or of a button, so
 * the scene's animations are driven from code.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Content;

namespace BRITEVEX.SilverLion.View.Popup
{
    [SceneResource("TappingGame/SilverLion/Popups/scenePlayOfferPopup@.object", ScreenConstructor.Viper, SceneSource.Sm)]
    public class TriggerSilverLionGamePopup : PopupV3<bool>
    {
        public ControlNode _popup;
        public MultilineBitmapTextNode _txtReady;
        public MultilineBitmapTextNode _txtPlayLater;
        public BitmapTextNode _txtPlay;
        public ButtonNode _btn_start;
        public ButtonNode _btn_close;
        
        public TriggerSilverLionGamePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btn_start.Clicked += () => { DoClose(true); };
            // A method group is used so that the back-button path shares the same false result.
            _btn_close.Clicked += CloseWithFalseResult;
        }
        
        public override void OnShow()
        {
            Popup_Show();
        }
        
        protected override void OnBackButton()
        {
            CloseWithFalseResult();
        }
        
        private void CloseWithFalseResult()
        {
            DoClose(false);
        }
        
        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }
        
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        
        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }
        
        public void Btn_start_Up()
        {
            _btn_start.PostStateMachineEvent("up");
        }
        
        public void Btn_close_NoSoundHover()
        {
            _btn_close.PostStateMachineEvent("noSoundHover");
        }
        
        public void Btn_close_YesSoundHover()
        {
            _btn_close.PostStateMachineEvent("yesSoundHover");
        }
        
        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }
        
        public void Btn_close_Hide()
        {
            _btn_close.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _btn_start = _popup.FindById<ButtonNode>("btn_start");
            _txtReady = _popup.FindById<MultilineBitmapTextNode>("txtReady");
            _btn_close = _popup.FindById<ButtonNode>("btn_close");
            _txtPlayLater = _popup.FindById<MultilineBitmapTextNode>("txtPlayLater");
            // txtPlay lives inside the start button, so _btn_start must be bound before this
            // lookup.
            _txtPlay = _btn_start.FindById<BitmapTextNode>("txtPlay");
            
            base.InitializeComponents();
        }
    }
}
