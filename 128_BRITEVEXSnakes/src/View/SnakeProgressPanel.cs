/*
 * Drives the side panel that shows the remaining dice rolls and the progress bar, and lets the
 * player minimize it, switch tabs and open the progress board. Minimize and maximize toggle
 * Visible on the panel and the expand button, while ShowPanel and HidePanel toggle Hidden on them,
 * so the minimized state survives a hide and a show. ShowButton and HideButton switch ShowingMode
 * between widget mode and the normal machines-panel mode, which changes which of the back, close
 * and _tournamaniaBtn buttons are shown. The info tooltip closes on the next touch release
 * anywhere, through a handler that runs once.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;
using BRITEVEX.LeftSideBar;

namespace BRITEVEX.Snakes.View
{
    using Widgets = Monosyne.Scene.V3.Widgets;

    /// <summary>
    /// InitializeComponents fills the node fields from the named scene, and the constructor body
    /// already uses them.
    /// </summary>
    [SceneResource("SnlGame/MachinesPanel/sceneSnlMachinesPanel@.object", ScreenConstructor.Multi)]
    public class SnakeProgressPanel : ProgressPanelBase
    {
        private readonly Game _game;
        /// <summary>
        /// The width of _panelsContainer is read once in the constructor, and Offset keeps
        /// returning it even if the container is resized later.
        /// </summary>
        private readonly float _offset;

        public ControlNode _expandBtn;
        public ControlNode _panel;
        public Widgets.ButtonNode _openBtn;
        public Widgets.ButtonNode _btnBackToWidget;
        public Widgets.ButtonNode _closeBtn;
        public Widgets.ButtonNode _tournamaniaBtn;
        public Widgets.ButtonNode _slotoBattlesBtn;
        public ControlNode _panelsContainer;
        public Widgets.WidgetNode _panelInfoTooltip;
        public ControlNode _diceContainer;
        public MultilineBitmapTextNode _diceRollsTxt;
        public Widgets.ButtonNode _progressionBoardBtn;
        public ControlNode _snlLogo;
        public Widgets.ProgressBarNode _progressBar;
        public BitmapTextNode _percentTxt;

        public override float Offset => _offset;

        public override LeftPanelType PanelType => LeftPanelType.ShowingEvent;

        /// <summary>
        /// True only after MinimizePanel (panel invisible, expand button visible). It reads
        /// Visible, not the Hidden flag that HidePanel sets.
        /// </summary>
        public override bool IsMinimized => !_panel.Visible && _expandBtn.Visible;

        /// <summary>
        /// These three properties give the base class the text and bar nodes it works with.
        /// </summary>
        protected override MultilineBitmapTextNode MovesCountText => _diceRollsTxt;

        protected override Widgets.ProgressBarNode ProgressBar => _progressBar;

        protected override BitmapTextNode ProgressPercentText => _percentTxt;

        public SnakeProgressPanel(ContainerNode rootNode, IHierarchicContentManager contentManager, Game game) : base(rootNode, contentManager)
        {
            _game = game;
            // The tooltip starts in its Hide state, so it only appears through ShowInfoTooltip.
            PanelInfoTooltip_Hide();
            _openBtn.Clicked += MaximizePanel;
            _closeBtn.Clicked += MinimizePanel;
            _tournamaniaBtn.Clicked += () =>
            {
                ClickTournamania();
                SwitchTab(LeftPanelType.Tournamania);
            };
            // The back button reacts to taps through its touch event, filtered to TapEvent, rather
            // than through Clicked.
            _btnBackToWidget.TouchEvent += (w, e) =>
            {
                e.FilterEvent<TapEvent>(() => { SwitchTab(LeftPanelType.Widget); });
            };
            _progressionBoardBtn.Clicked += () =>
            {
                ClickBoardButton();
            };
            _offset = _panelsContainer.BoundingRect.Width;

            // Both buttons start hidden, and ShowButton reveals them for the Tournamania and
            // Widget types.
            _tournamaniaBtn.Hidden = true;
            _btnBackToWidget.Hidden = true;
        }

        private void MinimizePanel()
        {
            _panel.Visible = false;
            _expandBtn.Visible = true;
            // Called after both flags are set, so the pair is consistent when the panel state is
            // refreshed.
            RefreshPanelState();
        }

        private void MaximizePanel()
        {
            _panel.Visible = true;
            _expandBtn.Visible = false;
            RefreshPanelState();
        }

        public override void ShowFinishAnimation()
        {
            // Posting Default first resets the dice container, so FinishAnim replays from its
            // start even if an earlier finish animation is still showing.
            DiceContainer_Default();
            DiceContainer_FinishAnim();
        }

        public override void StopFinishAnimation()
        {
            DiceContainer_Default();
        }

        public void ShowLogo()
        {
            SnlLogo_FadeIn();
        }

        public void HideLogo()
        {
            SnlLogo_FadeOut();
        }

        public void ShowInfoTooltip()
        {
            PanelInfoTooltip_Show();
            // The handler removes itself on the first touch release, so the tooltip hides on the
            // next release anywhere on the screen.
            _game.Platform.TouchPanel.Up += TouchPanelOnUp;
        }

        private void TouchPanelOnUp(Touch arg1, Touch arg2)
        {
            _game.Platform.TouchPanel.Up -= TouchPanelOnUp;
            PanelInfoTooltip_Hide();
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the touch handler if the tooltip was still open when the panel is disposed,
            // so the platform touch panel no longer calls into it.
            _game.Platform.TouchPanel.Up -= TouchPanelOnUp;
            base.Dispose(disposing);
        }

        #region PanelBase

        public override void ShowPanel()
        {
            Hidden = false;
            _panelsContainer.Hidden = false;
            _panel.Hidden = false;
            _expandBtn.Hidden = false;
        }

        public override void HidePanel()
        {
            Hidden = true;
            _panel.Hidden = true;
            _panelsContainer.Hidden = true;
            _expandBtn.Hidden = true;
        }

        public override void ShowButton(LeftPanelType panelType)
        {
            // In widget mode nothing else is shown, and a repeated Widget request does not run
            // SetWidgetMode again.
            if (ShowingMode == PanelShowingMode.Widget) return;
            switch (panelType)
            {
                // сделал через switch, чтобы показывались только определённые кнопки.
                // в лефтсайдбаре если добавить новые ивенты, то и тут будет тоже ивент
                case LeftPanelType.Tournamania:
                    _tournamaniaBtn.Hidden = false;
                    break;

                case LeftPanelType.Widget:
                    SetWidgetMode();
                    break;

                case LeftPanelType.Invites:
                case LeftPanelType.Neighbours:
                case LeftPanelType.Shop:
                    break;
            }
        }

        private void SetWidgetMode()
        {
            // Widget mode swaps the close button for the back button and hides _tournamaniaBtn.
            // ShowButton then ignores further requests until HideButton restores MachinesPanel
            // mode.
            ShowingMode = PanelShowingMode.Widget;
            _btnBackToWidget.Hidden = false;
            _closeBtn.Hidden = true;
            _tournamaniaBtn.Hidden = true;
        }

        public override void HideButton(LeftPanelType panelType)
        {
            // Unlike ShowButton, this has no mode check, so it also works in widget mode.
            switch (panelType)
            {
                case LeftPanelType.Tournamania:
                    _tournamaniaBtn.Hidden = true;
                    break;

                case LeftPanelType.Widget:
                    // Leaving widget mode restores the close button and MachinesPanel mode but
                    // does not bring back _tournamaniaBtn; a later ShowButton(Tournamania) does
                    // that.
                    _btnBackToWidget.Hidden = true;
                    _closeBtn.Hidden = false;
                    ShowingMode = PanelShowingMode.MachinesPanel;
                    break;

                case LeftPanelType.Invites:
                case LeftPanelType.Neighbours:
                case LeftPanelType.Shop:
                    break;
            }
        }
        #endregion

        #region StateMachine

        /// <summary>
        /// Each wrapper posts one fixed event name to one node's state machine, and the names must
        /// match the scene exactly, including case.
        /// </summary>
        public void OpenBtn_Up()
        {
            _openBtn.PostStateMachineEvent("up");
        }

        public void BtnBackToWidget_Up()
        {
            _btnBackToWidget.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void TournamaniaBtn_Up()
        {
            _tournamaniaBtn.PostStateMachineEvent("up");
        }

        public void SlotoBattlesBtn_Up()
        {
            _slotoBattlesBtn.PostStateMachineEvent("up");
        }

        public void DiceContainer_Default()
        {
            _diceContainer.PostStateMachineEvent("Default");
        }

        public void DiceContainer_FinishAnim()
        {
            _diceContainer.PostStateMachineEvent("FinishAnim");
        }

        public void ProgressionBoardBtn_Up()
        {
            _progressionBoardBtn.PostStateMachineEvent("up");
        }

        public void SnlLogo_Static()
        {
            _snlLogo.PostStateMachineEvent("Static");
        }

        public void SnlLogo_FadeOut()
        {
            _snlLogo.PostStateMachineEvent("FadeOut");
        }

        public void SnlLogo_FadeIn()
        {
            _snlLogo.PostStateMachineEvent("FadeIn");
        }

        public void PanelInfoTooltip_Hide()
        {
            _panelInfoTooltip.PostStateMachineEvent("Hide");
        }

        public void PanelInfoTooltip_Show()
        {
            _panelInfoTooltip.PostStateMachineEvent("Show");
        }
        #endregion

        protected override void InitializeComponents()
        {
            // Lookups are nested: ExpandBtn and Panel come from the scene object, the buttons from
            // inside them, and the dice, logo and progress nodes from inside PanelsContainer, so
            // each parent is found before its children.
            _expandBtn = _sceneObject.FindById<ControlNode>("ExpandBtn");
            _panel = _sceneObject.FindById<ControlNode>("Panel");
            _openBtn = _expandBtn.FindById<Widgets.ButtonNode>("OpenBtn");
            _btnBackToWidget = _panel.FindById<Widgets.ButtonNode>("BtnBackToWidget");
            _closeBtn = _panel.FindById<Widgets.ButtonNode>("CloseBtn");
            _tournamaniaBtn = _panel.FindById<Widgets.ButtonNode>("TournamaniaBtn");
            _slotoBattlesBtn = _panel.FindById<Widgets.ButtonNode>("SlotoBattlesBtn");
            _panelsContainer = _panel.FindById<ControlNode>("PanelsContainer");
            _panelInfoTooltip = _panel.FindById<Widgets.WidgetNode>("PanelInfoTooltip");
            _diceContainer = _panelsContainer.FindById<ControlNode>("DiceContainer");
            _diceRollsTxt = _panelsContainer.FindById<MultilineBitmapTextNode>("DiceRollsTxt");
            _progressionBoardBtn = _panelsContainer.FindById<Widgets.ButtonNode>("ProgressionBoardBtn");
            _snlLogo = _panelsContainer.FindById<ControlNode>("SnlLogo");
            _progressBar = _panelsContainer.FindById<Widgets.ProgressBarNode>("ProgressBar");
            _percentTxt = _panelsContainer.FindById<BitmapTextNode>("PercentTxt");
            base.InitializeComponents();
        }
    }
}
