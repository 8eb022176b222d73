/*
 * Scene-backed widget view. It finds the button and its tooltip node in the loaded scene, forwards
 * button clicks to both the base WidgetClicked and its own Clicked event, and shows the tooltip
 * when the widget system grants focus. The other public methods post named state-machine events to
 * those two nodes.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using Task = System.Threading.Tasks.Task;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.View
{
    [MultiSceneResource(SceneVersion.Scenes, new[] { "MiniGame/Elevator/Widget/sceneSlotoShowWidget@.object", "MiniGame/Slotocity/Widget/sceneSlotoCityWidget@.object" })]
    [SceneResource("MiniGame/Slotocity/Widget/sceneSlotoCityWidget@.object", ScreenConstructor.MainScreen, SceneVersion.Scenes)]
    public class HeroWidgetView : WidgetViewBase<HeroWidgetViewData>, IHeroWidgetView
    {
        // Starts with an empty handler so Clicked.Invoke works even with no subscribers.
        public event Action Clicked = () => { };

        public ButtonNode _sCBingoWidgetBtn;
        public ControlNode _tooltip;

        public HeroWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _sCBingoWidgetBtn.Clicked += OnWidgetButtonClicked;
        }

        public override void Dispose()
        {
            _sCBingoWidgetBtn.Clicked -= OnWidgetButtonClicked;
            base.Dispose();
        }

        private void OnWidgetButtonClicked()
        {
            // The base notification fires first, then Clicked subscribers such as the presenter.
            WidgetClicked?.Invoke();
            Clicked.Invoke();
        }

        public override void WidgetReadyForFocusing()
        {
            // Focus is requested for the puzzle game feature; when it is granted, Focus plays the
            // tooltip's show state.
            WidgetAskForFocus(Focus, GameFeature.PuzzleGame);
        }

        public Task Focus() => _tooltip.PostStateMachineEventAsync("show");

        public void SCBingoWidgetBtn_Up()
        {
            _sCBingoWidgetBtn.PostStateMachineEvent("up");
        }

        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _sCBingoWidgetBtn = _sceneObject.FindById<ButtonNode>("SCBingoWidgetBtn");
            // The tooltip is searched under the button, not the whole scene, and both nodes are
            // set before the base initialization runs.
            _tooltip = _sCBingoWidgetBtn.FindById<ControlNode>("tooltip");

            base.InitializeComponents();
        }
    }
}
