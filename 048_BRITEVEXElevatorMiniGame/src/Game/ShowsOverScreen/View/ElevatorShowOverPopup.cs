/*
 * Backs the end-of-run popup. It binds scene nodes by id, turns the close button into a close with
 * no result, and forwards the collect button to the CollectClicked event. It also exposes a
 * placeholder for reward nodes, a coins target and a description text. The remaining public
 * methods drive the buttons' state machines by posting named events.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.Viper.Extensions;
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View
{
    /// <summary>
    /// The same view class serves both the complete and the shows-over scenes, in that order, on
    /// all levels.
    /// </summary>
    [MultiSceneResource(SceneVersion.AllLevels, "MiniGame/Elevator/Popups/Complete/sceneCompletePopup@.object", "MiniGame/Elevator/Popups/ShowsOver/sceneShowOverPopup@.object")]
    [SceneResource("MiniGame/Elevator/Popups/ShowsOver/sceneShowOverPopup@.object", ScreenConstructor.FullScreenPopup)]
    public class ElevatorShowOverPopup : PopupV3<Unit>, IElevatorShowOverPopup, ILayoutRewardsComponentHolder
    {
        /// <summary>
        /// Starts with an empty delegate, so raising it with no subscribers does not throw.
        /// </summary>
        public event Action CollectClicked = delegate { };

        public ContainerNode _rewardPlaceholder;
        public ButtonNode _colectBtn;
        public MultilineBitmapTextNode _actStepTxt;
        public ButtonNode _closeBtn;
        public ControlNode _coinsTarget;

        public ElevatorShowOverPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Button handlers are attached before base initialization runs. The close button ends the
        /// popup itself, while collect is only forwarded to subscribers.
        /// </summary>
        protected override void OnInitialize()
        {
            _closeBtn.Clicked += () => { CloseClicked(); };
            _colectBtn.Clicked += () => { CollectClicked(); };
            base.OnInitialize();
        }

        public void AddRewards(AbstractNode node)
        {
            _rewardPlaceholder.AddChild(node);
        }

        public void SetDescription(string txt)
        {
            _actStepTxt.TextRenderer.Text = txt;
        }

        private void CloseClicked()
        {
            DoClose(Unit.Nothing);
        }

        public void DisableCloseBtn()
        {
            _closeBtn.Disabled = true;
        }

        /// <summary>
        /// Overridden with an empty body, so the back button does nothing here instead of running
        /// the base handling.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public ContainerNode CoinsTarget => _coinsTarget;

        public ContainerNode Placeholder => _rewardPlaceholder;

        public void ColectBtn_Up()
        {
            _colectBtn.PostStateMachineEvent("up");
        }

        public void ColectBtn_Dis()
        {
            _colectBtn.PostStateMachineEvent("dis");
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

        /// <summary>
        /// Each field is taken from the scene object by its id before the base step runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardPlaceholder = _sceneObject.FindById<ContainerNode>("rewardPlaceholder");
            _colectBtn = _sceneObject.FindById<ButtonNode>("colectBtn");
            _actStepTxt = _sceneObject.FindById<MultilineBitmapTextNode>("actStepTxt");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _coinsTarget = _sceneObject.FindById<ControlNode>("coinsTarget");
            base.InitializeComponents();
        }
    }
}
