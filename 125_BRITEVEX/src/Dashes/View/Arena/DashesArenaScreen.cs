/*
 * View for the arena popup, loaded from the scene resource named in its attribute.
 * InitializeComponents finds each node by id, starting from the scene root and then searching
 * inside already-found parents, and calls the base version at the end. The constructor wires the
 * button clicks to the public events and relies on the fields being filled by the time its body
 * runs. Holder properties give the sub-feature views the containers they attach to. The state
 * methods post named events to the state machines of the scene nodes.
 */
using System;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Ext;

namespace BRITEVEX.Dashes.View.Arena
{
    [SceneResource("Dashes/Arena/sceneDashesArena@.object")]
    public class DashesArenaScreen : DashesPopupBase, IDashesArenaScreen
    {
        /// <summary>
        /// Public fields that stay unset until InitializeComponents assigns them.
        /// </summary>
        public ControlNode _backgroundHolder;
        public ControlNode _dashesArenaScreen;
        public ControlNode _openingSound;
        public ControlNode _mainScreen;
        public ButtonNode _closeBtn;
        public ButtonNode _infoBtn;
        public ButtonNode _dashesBtn;
        public ControlNode _rewardsIndication;
        public ButtonNode _rewardsBtn;
        public ContainerNode _timerDashHolder;
        public ContainerNode _superDashHolder;
        public ContainerNode _dailyDashHolder;
        public ContainerNode _momentumHolder;
        public ContainerNode _purchasePanelHolder;
        public ContainerNode _dashPointProgressHolder;
        public ContainerNode _dashBarHolder;
        public ContainerNode _tooltipHolder;
        public BitmapTextNode _tabsDashesTxt;
        public BitmapTextNode _tabsRewardTxt;

        /// <summary>
        /// The no-op defaults let the buttons raise these events even when nothing has subscribed.
        /// </summary>
        public event Action DashesTabClicked = () => { };
        public event Action RewardsTabClicked = () => { };
        public event Action InfoClicked = () => { };

        public DashesArenaScreen(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)

        {
            // The base class handles the close button; the dashes, rewards and info buttons only
            // forward their clicks to the events below.
            HandleCloseButton(_closeBtn);
            _dashesBtn.Clicked += () => { DashesTabClicked(); };
            _rewardsBtn.Clicked += () => { RewardsTabClicked(); };
            _infoBtn.Clicked += () => { InfoClicked(); };
            // The momentum holder gets the largest possible draw order, so no sibling can have a
            // higher one.
            _momentumHolder.DrawOrder = int.MaxValue;
        }

        /// <summary>
        /// Several holder names differ from their fields: RegularChallengesHolder maps to
        /// dailyDashHolder, DashesBarProgressHolder to dashPointProgressHolder,
        /// DashesBarTimerHolder to timerDashHolder, and SuperChallengeHolder to superDashHolder.
        /// </summary>
        public ContainerNode RegularChallengesHolder => _dailyDashHolder;
        public ContainerNode MomentumHolder => _momentumHolder;
        public ContainerNode DashesBarProgressHolder => _dashPointProgressHolder;
        public ContainerNode DashesBarTimerHolder => _timerDashHolder;
        public ContainerNode DashesBarPurchasePanelHolder => _purchasePanelHolder;
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode DashBarHolder => _dashBarHolder;
        public ContainerNode DashRewardTooltipHolder => _tooltipHolder;
        public ContainerNode SuperChallengeHolder => _superDashHolder;

        /// <summary>
        /// Showing the popup means posting showMainScreen to the outer arena node.
        /// </summary>
        public void Show()
        {
            DashesArenaScreen_ShowMainScreen();
        }

        public void ActivateDashesTab()
        {
            MainScreen_DashesScreen();
        }

        public void ActivateRewardsTab()
        {
            MainScreen_RewardsScreen();
        }

        public void EnableRewardsTab(bool enabled)
        {
            // Hiding the rewards tab button is the only step taken, so the rewards tab can still
            // be activated from code while its button is hidden.
            _rewardsBtn.Hidden = !enabled;
        }

        /// <summary>
        /// The indication state is separate from the tab state, so it can be shown while either tab
        /// is active.
        /// </summary>
        public void ActivateRewardsAvailable()
        {
            RewardsIndication_ShowInracation();
        }

        public void DeactivateRewardsAvailable()
        {
            RewardsIndication_Default();
        }

        /// <summary>
        /// This checks for the same name that MainScreen_RewardsScreen posts as an event, so it is
        /// true only once the main screen's state machine has entered that state.
        /// </summary>
        public bool IsScreenStateRewards => _mainScreen.IsInState("rewardsScreen");

        // states
        public void DashesArenaScreen_Default()
        {
            _dashesArenaScreen.PostStateMachineEvent("default");
        }

        public void DashesArenaScreen_ShowMainScreen()
        {
            _dashesArenaScreen.PostStateMachineEvent("showMainScreen");
        }

        public void DashesArenaScreen_IdleMainScreen()
        {
            _dashesArenaScreen.PostStateMachineEvent("idleMainScreen");
        }

        /// <summary>
        /// The tab switches post to the mainScreen node, while the show and idle methods above post
        /// to the outer dashesArenaScreen node.
        /// </summary>
        public void MainScreen_DashesScreen()
        {
            _mainScreen.PostStateMachineEvent("dashesScreen");
        }

        public void MainScreen_RewardsScreen()
        {
            _mainScreen.PostStateMachineEvent("rewardsScreen");
        }

        /// <summary>
        /// Each button has three states here: hover with sound, hover without sound, and up.
        /// </summary>
        public void DashesBtn_NoSoundHover()
        {
            _dashesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void DashesBtn_YesSoundHover()
        {
            _dashesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void DashesBtn_Up()
        {
            _dashesBtn.PostStateMachineEvent("up");
        }

        public void RewardsIndication_Default()
        {
            _rewardsIndication.PostStateMachineEvent("default");
        }

        public void RewardsIndication_ShowInracation()
        {
            _rewardsIndication.PostStateMachineEvent("showInracation");
        }

        public void RewardsBtn_NoSoundHover()
        {
            _rewardsBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RewardsBtn_YesSoundHover()
        {
            _rewardsBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RewardsBtn_Up()
        {
            _rewardsBtn.PostStateMachineEvent("up");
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

        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        public void OpeningSound_Off()
        {
            _openingSound.PostStateMachineEvent("off");
        }

        public void OpeningSound_Play()
        {
            _openingSound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The lookup order matters, because mainScreen is searched for inside dashesArenaScreen,
        /// and the tab texts inside their buttons. A parent must therefore be found before its
        /// children are looked up.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("BackgroundHolder");
            _dashesArenaScreen = _sceneObject.FindById<ControlNode>("dashesArenaScreen");
            _openingSound = _sceneObject.FindById<ControlNode>("openingSound");
            _mainScreen = _dashesArenaScreen.FindById<ControlNode>("mainScreen");
            _closeBtn = _dashesArenaScreen.FindById<ButtonNode>("closeBtn");
            _infoBtn = _dashesArenaScreen.FindById<ButtonNode>("infoBtn");
            _dashesBtn = _mainScreen.FindById<ButtonNode>("dashesBtn");
            _rewardsIndication = _mainScreen.FindById<ControlNode>("rewardsIndication");
            _rewardsBtn = _mainScreen.FindById<ButtonNode>("rewardsBtn");
            _timerDashHolder = _mainScreen.FindById<ContainerNode>("timerDashHolder");
            _superDashHolder = _mainScreen.FindById<ContainerNode>("superDashHolder");
            _dailyDashHolder = _mainScreen.FindById<ContainerNode>("dailyDashHolder");
            _momentumHolder = _mainScreen.FindById<ContainerNode>("momentumHolder");
            _purchasePanelHolder = _mainScreen.FindById<ContainerNode>("purchasePanelHolder");
            _dashPointProgressHolder = _mainScreen.FindById<ContainerNode>("dashPointProgressHolder");
            _dashBarHolder = _mainScreen.FindById<ContainerNode>("dashBarHolder");
            _tooltipHolder = _mainScreen.FindById<ContainerNode>("tooltipHolder");
            _tabsDashesTxt = _dashesBtn.FindById<BitmapTextNode>("tabsDashesTxt");
            _tabsRewardTxt = _rewardsBtn.FindById<BitmapTextNode>("tabsRewardTxt");
            base.InitializeComponents();
        }
    }
}
