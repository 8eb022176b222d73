/*
 * A left-side panel view that hosts widgets and can collapse to a single expand button. The open
 * and close buttons drive MaximizePanel and MinimizePanel. These swap visibility between the panel
 * node and the expand node, post the panel's "open" or "close" state-machine event, and report the
 * new state and resulting width to subscribers. ShowMe forwards a request to the ShowMeRequested
 * subscribers and returns the task from firing that event. The node fields are filled by
 * InitializeComponents from the scene object, and the constructor body already uses them.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Screen;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.LeftSideBar;

namespace BRITEVEX.Widgets.View.Machines
{
    [SceneResource("WidgetsPanel/sceneWidgetsPanel@.object", (ScreenConstructor) ScreenConstructors.Constructor2,
        ContentSystem.Scenes.SceneVersion.V3)]
    public class WidgetsPanelView : UIControlV3, ILeftSidePanel
    {
        public ControlNode _panel;
        public ControlNode _expandBtn;
        public ControlNode _swipe;
        public ButtonNode _closeBtn;
        public ButtonNode _openBtn;

        /// <summary>
        /// This is the backing store for ShowMeRequested. The custom add and remove route
        /// subscribers here, so ShowMe can await them through Fire.
        /// </summary>
        private readonly AsyncEvent<ShowMeModel> _showMeRequested;

        public event Func<ShowMeModel, Task> ShowMeRequested
        {
            add { _showMeRequested.Fired += value; }
            remove { _showMeRequested.Fired -= value; }
        }

        /// <summary>
        /// Each event starts with an empty handler, so it can be invoked without a null check even
        /// when nobody subscribed.
        /// </summary>
        public event Action<WidgetPanelState> WidgetPanelStateChanged = a => { };

        public event Action<float> WidthChanged = a => { };

        public event Action<LeftPanelType> TabClicked = a => { };

        public event Action Activated = () => { };

        public event Action Deactivated = () => { };

        public AbstractNode Content
        {
            get { return this; }
        }

        public float Offset { get { return this.BoundingRect.Width; } }

        public LeftPanelType PanelType {get { return LeftPanelType.Widgets; } }

        public PanelShowingMode ShowingMode { get; set; }

        /// <summary>
        /// Minimized means the panel node is hidden while the expand button shows. A view whose
        /// nodes are both visible, or both hidden, is not minimized.
        /// </summary>
        public bool IsMinimized { get { return !_panel.Visible && _expandBtn.Visible; } }

        public ControlNode ScrollArea { get { return _swipe; } }

        public WidgetsPanelView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, ScreenSettings screenSettings) : base(rootNode, contentManager)
        {
            _expandBtn.Visible = false;
            _openBtn.Clicked += MaximizePanel;
            _closeBtn.Clicked += MinimizePanel;

            // On screens whose ratio exceeds the 5:3 ratio, the expand and close buttons are
            // hidden. The open button sits inside the expand node.
            if (screenSettings.ScreenRatio.Ratio > AspectRatio.Aspect5X3.Ratio)
            {
                DisableToggleButtons();
            }

            _showMeRequested = new AsyncEvent<ShowMeModel>();
        }

        public void ShowPanel()
        {
            // The panel is reset to its "default" state only when the view was hidden, so an
            // already visible panel skips the reset before the open animation.
            if (!Visible)
            {
                Panel_Default();
            }
            
            Visible = true;
            _panel.Visible = true;
            _expandBtn.Visible = false;
            // The animation task is not awaited, so ShowPanel returns while the panel is still
            // animating.
            OpenPanelAnimation();
        }

        public void HidePanel()
        {
            this.Visible = false;
        }

        /// <summary>
        /// The returned task completes according to the handlers attached through ShowMeRequested.
        /// </summary>
        public Task ShowMe(ShowMeModel showMeModel)
        {
            return _showMeRequested.Fire(showMeModel);
        }

        public void Deactivate()
        {
            Deactivated();
        }

        /// <summary>
        /// This does nothing for any panel type, and HideButton likewise.
        /// </summary>
        public void ShowButton(LeftPanelType panelType)
        {
        }

        public void HideButton(LeftPanelType panelType)
        {
        }

        private void DisableToggleButtons()
        {
            _expandBtn.Hidden = true;
            _closeBtn.Hidden = true;
        }

        /// <summary>
        /// This is async void because it is subscribed as a Clicked handler. The closed state is
        /// announced before the animation starts. The nodes are swapped only after the "close" task
        /// finishes, so the panel stays visible while it animates out.
        /// </summary>
        private async void MinimizePanel()
        {
            WidgetPanelStateChanged(WidgetPanelState.PanelClosed);

            await ClosePanelAnimation();

            _panel.Visible = false;
            _expandBtn.Visible = true;
            RefreshPanelState();
        }

        /// <summary>
        /// The order is the reverse of MinimizePanel. The nodes are swapped first so the panel is
        /// visible for the "open" animation, which is not awaited.
        /// </summary>
        private void MaximizePanel()
        {
            WidgetPanelStateChanged(WidgetPanelState.PanelOpened);

            _panel.Visible = true;
            _expandBtn.Visible = false;
            RefreshPanelState();
            OpenPanelAnimation();
        }

        public Task OpenPanelAnimation()
        {
            return _panel.PostStateMachineEventAsync("open");
        }

        public Task ClosePanelAnimation()
        {
            return _panel.PostStateMachineEventAsync("close");
        }

        /// <summary>
        /// Only a visible view reports a width. For example, an expanded panel with BoundingRect
        /// width 320 reports 320. After minimizing, IsMinimized is true and it reports 0.
        /// </summary>
        private void RefreshPanelState()
        {
            if (this.Visible)
            {
                var panelOffset = this.IsMinimized ? 0f : this.Offset;
                WidthChanged(panelOffset);
            }
        }

        /// <summary>
        /// Unhooks the button handlers attached in the constructor before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _openBtn.Clicked -= MaximizePanel;
            _closeBtn.Clicked -= MinimizePanel;
            base.Dispose(disposing);
        }

        /// <summary>
        /// These methods post the same state-machine events as the animation methods, but they do
        /// not return a task.
        /// </summary>
        public void Panel_Default()
        {
            _panel.PostStateMachineEvent("default");
        }

        public void Panel_Open()
        {
            _panel.PostStateMachineEvent("open");
        }

        public void Panel_Close()
        {
            _panel.PostStateMachineEvent("close");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void OpenBtn_Up()
        {
            _openBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Panel and ExpandBtn are looked up first, because swipe and CloseBtn are found under
        /// Panel and OpenBtn under ExpandBtn.
        /// </summary>
        protected override void InitializeComponents()
        {
            _panel = _sceneObject.FindById<ControlNode>("Panel");
            _expandBtn = _sceneObject.FindById<ControlNode>("ExpandBtn");
            _swipe = _panel.FindById<ControlNode>("swipe");
            _closeBtn = _panel.FindById<ButtonNode>("CloseBtn");
            _openBtn = _expandBtn.FindById<ButtonNode>("OpenBtn");
            base.InitializeComponents();
        }
    }
}
