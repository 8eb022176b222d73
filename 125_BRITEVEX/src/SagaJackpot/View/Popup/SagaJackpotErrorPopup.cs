/*
 * Sets up the error popup that loads its scene from the resource path in the attribute and whose
 * collect button closes it. InitializeComponents looks up the nodes by id and fills the public
 * fields. The constructor then passes the collect button to the close handling. The three public
 * methods send named events ("show", "idle", "up") to the state machines of the container and the
 * button.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.Model;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    [SceneResource("Saga/Popups/Error/scenePopupError.object")]
    public class SagaJackpotErrorPopup : SagaJackpotPopupBase, ISagaJackpotErrorPopup, IPresenterView
    {
        public ControlNode _containerAnimation;
        public MultilineBitmapTextNode _txtError;
        public BitmapTextNode _titleOops;
        public ButtonNode _btnCollect;
        public BitmapTextNode _textBtn;

        public SagaJackpotErrorPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Uses _btnCollect, which InitializeComponents assigns, so that lookup must already
            // have run when this constructor body executes.
            HandleCloseButton(_btnCollect);
        }

        public void ContainerAnimation_Show()
        {
            _containerAnimation.PostStateMachineEvent("show");
        }

        public void ContainerAnimation_Idle()
        {
            _containerAnimation.PostStateMachineEvent("idle");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Order matters because the lookups are nested: the text, title and button are
            // searched under the container, and the button label under the button, so each parent
            // must be found first.
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _txtError = _containerAnimation.FindById<MultilineBitmapTextNode>("txtError");
            _titleOops = _containerAnimation.FindById<BitmapTextNode>("titleOops");
            _btnCollect = _containerAnimation.FindById<ButtonNode>("btnCollect");
            _textBtn = _btnCollect.FindById<BitmapTextNode>("textBtn");
            // The base initialization runs only after every field here is assigned.
            base.InitializeComponents();
        }
    }
}
