/*
 * Popup view bound to the scene resource named in its attribute. InitializeComponents finds its
 * nodes by id. SetViewType switches the content to one of two states by posting a state machine
 * event, then copies the matching text from the texts container onto the back button's label.
 * Tapping the back button closes the popup with Unit.Nothing.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.View
{
    [SceneResource("Elevator/Popups/Error/sceneErrorPopup@.object", ScreenConstructor.CustomPopup)]
    public class ElevatorMiniGameUnavailablePopup : PopupV3<Unit>
    {
        public ControlNode _contentPopup;
        public ButtonNode _backBtn;
        public ContainerNode _texts;
        public BitmapTextNode _txt3;
        public MultilineBitmapTextNode _txt4;
        public MultilineBitmapTextNode _txt2;
        public BitmapTextNode _txt1;
        public BitmapTextNode _backTxtBtn;
        public BitmapTextNode _backTxt;
        public BitmapTextNode _gotItTxt;

        public ElevatorMiniGameUnavailablePopup(ContainerNode node, IHierarchicContentManager contentManager) 
            : base(node, contentManager)
        {
            _backBtn.Clicked += () => DoClose(Unit.Nothing);
        }

        public void SetViewType(GameUnavailablePopupType popupType)
        {
            // Any type other than GameUnavailable falls back to the "something went wrong" layout.
            if (popupType == GameUnavailablePopupType.GameUnavailable)
            {
                SetGameUnavailableView();
                return;
            }
            SetSomethingWentWrongView();
        }
        
        private void SetGameUnavailableView()
        {
            ContentPopup_Unavailable();
            // The button label takes its string from the _backTxt node in the scene rather than
            // from a literal.
            _backTxtBtn.TextLineRenderer.Text = BackTxtText;
        }

        private void SetSomethingWentWrongView()
        {
            ContentPopup_WentWrong();
            // The wrong-state layout labels the same button with the _gotItTxt node's text; the
            // button still closes the popup.
            _backTxtBtn.TextLineRenderer.Text = GotItTxtText;
        }

        public void ContentPopup_Unavailable()
        {
            _contentPopup.PostStateMachineEvent("unavailable");
        }

        public void ContentPopup_WentWrong()
        {
            _contentPopup.PostStateMachineEvent("wentWrong");
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Order matters here: _contentPopup, _backBtn and _texts must be found first, because
            // the later lookups search inside them instead of the whole scene.
            _contentPopup = _sceneObject.FindById<ControlNode>("contentPopup");
            _backBtn = _sceneObject.FindById<ButtonNode>("backBtn");
            _texts = _sceneObject.FindById<ContainerNode>("texts");
            _txt3 = _contentPopup.FindById<BitmapTextNode>("txt3");
            _txt4 = _contentPopup.FindById<MultilineBitmapTextNode>("txt4");
            _txt2 = _contentPopup.FindById<MultilineBitmapTextNode>("txt2");
            _txt1 = _contentPopup.FindById<BitmapTextNode>("txt1");
            _backTxtBtn = _backBtn.FindById<BitmapTextNode>("backTxtBtn");
            _backTxt = _texts.FindById<BitmapTextNode>("backTxt");
            _gotItTxt = _texts.FindById<BitmapTextNode>("gotItTxt");

            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }

        public string BackTxtText
        {
            // GetVisualText's result is cast to string, so these properties assume the node holds
            // plain text.
            get { return (string) _backTxt.GetVisualText(); }
        }

        public string GotItTxtText
        {
            get { return (string) _gotItTxt.GetVisualText(); }
        }
    }
}
