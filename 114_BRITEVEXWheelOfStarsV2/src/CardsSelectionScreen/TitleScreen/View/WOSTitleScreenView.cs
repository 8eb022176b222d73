/*
 * Popup view for the title info scene named in the SceneResource attribute. InitializeComponents
 * finds the close button and the state control node by id, then the three text nodes beneath the
 * state node, before running base initialization. The presenter calls SetEnoughState or
 * SetNotEnoughState, and each posts a named event to the state node's state machine.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Presenter;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View
{
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/sceneTitleInfo@.object", ScreenConstructor.Code)]
    public class WOSTitleScreenView : PopupV3<bool>, IWOSTitleScreenView
    {
        public ButtonNode _titleCloseBigBtn;
        public ControlNode _titleState;
        public BitmapTextNode _titleTxtDefault;
        public BitmapTextNode _titleTxtNoDuplicateCards;
        public BitmapTextNode _titleTxtAdditional;

        /// <summary>
        /// The body passes _titleCloseBigBtn to HandleCloseButton, so the button must already be
        /// found by then. That depends on InitializeComponents having run during base construction.
        /// </summary>
        public WOSTitleScreenView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            HandleCloseButton(_titleCloseBigBtn);
        }

        public void SetEnoughState() => TitleState_EnabledDuplicateCards();

        public void SetNotEnoughState() => TitleState_NoDuplecateCards();

        /// <summary>
        /// The empty override means the back button triggers no action in this popup.
        /// </summary>
        protected override void OnBackButton() {}
        
        public void TitleCloseBigBtn_Up() => _titleCloseBigBtn.PostStateMachineEvent("up");

        public void TitleState_Hide() => _titleState.PostStateMachineEvent("hide");

        /// <summary>
        /// These event name strings are matched against the scene's state machine, so they must
        /// stay in step with the scene resource, spelling included.
        /// </summary>
        public void TitleState_EnabledDuplicateCards() => _titleState.PostStateMachineEvent("enabledDuplicateCards");

        public void TitleState_NoDuplecateCards() => _titleState.PostStateMachineEvent("noDuplecateCards");
        
        protected override void InitializeComponents()
        {
            _titleCloseBigBtn = _sceneObject.FindById<ButtonNode>("titleCloseBigBtn");
            _titleState = _sceneObject.FindById<ControlNode>("titleState");
            _titleTxtDefault = _titleState.FindById<BitmapTextNode>("titleTxtDefault");
            _titleTxtNoDuplicateCards = _titleState.FindById<BitmapTextNode>("titleTxtNoDuplicateCards");
            _titleTxtAdditional = _titleState.FindById<BitmapTextNode>("titleTxtAdditional");
            base.InitializeComponents();
        }
    }
}
