// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
// Its scene's path and node names are guessed (no file names them).
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.AceMachine.WinningScreen.View
{
    /// <summary>What the player won: the big items' row, the small items' row and the OK button.</summary>
    [SceneResource("AceMachine/Popups/WinningScreen/sceneWinningScreen.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class AceMachineWinningScreenView : PopupV3<Unit>, IAceMachineWinningScreenView
    {
        public ButtonNode _okBtn;
        public LinearLayoutGroupNode _bigItemsPlaceholder;
        public LinearLayoutGroupNode _smallItemsPlaceholder;

        public event Action OkButtonClicked = () => { };

        public AceMachineWinningScreenView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        public void AddBigItem(AceMachineWinningScreenBigItemView item)
        {
            _bigItemsPlaceholder.AddLayoutElementAsChild(item);
        }

        public void AddSmallItem(AceMachineWinningScreenSmallItemView item)
        {
            _smallItemsPlaceholder.AddLayoutElementAsChild(item);
        }

        public void SetOkButtonActive(bool active)
        {
            _okBtn.Disabled = !active;
            _okBtn.PostStateMachineEvent(active ? "up" : "dis");
        }

        protected override void OnInitialize()
        {
            _okBtn.Clicked += OkBtnOnClicked;
            base.OnInitialize();
        }

        protected override void OnDeinitialize()
        {
            _okBtn.Clicked -= OkBtnOnClicked;
            base.OnDeinitialize();
        }

        protected override void OnBackButton()
        {
            OkBtnOnClicked();
        }

        private void OkBtnOnClicked()
        {
            OkButtonClicked();
        }

        protected override void InitializeComponents()
        {
            _okBtn = _sceneObject.FindById<ButtonNode>("okBtn");
            _bigItemsPlaceholder = _sceneObject.FindById<LinearLayoutGroupNode>("bigItemsPlaceholder");
            _smallItemsPlaceholder = _sceneObject.FindById<LinearLayoutGroupNode>("smallItemsPlaceholder");
            base.InitializeComponents();
        }
    }
}
