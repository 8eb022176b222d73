/*
 * Runs a popup with two wheels built from scene nodes: an outer wheel of twelve cells and an inner
 * wheel of eight wedges. Animations are switched by sending named events to each node's state
 * machine. InitializeComponents finds every node by id. The constructor then packs those nodes
 * into arrays ordered by index and attaches a web image node to each reward holder. Event filters
 * on the animation nodes turn end markers into C# events or into completion of a pending task. The
 * only state kept between calls is the skin, the close-availability flag and one pending
 * completion source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Device;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Extensions;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Analytics;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.ViewModel;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.View;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.View
{
    /// <summary>
    /// Popup loaded from the scene resource named in the attribute. It implements several view
    /// interfaces, so outer-wheel, inner-wheel and spin code all drive this one instance and share
    /// its node fields. Its result type is Unit, and every close path in the class passes
    /// Unit.Nothing.
    /// </summary>
    [SceneResource("WheelOfStarsVer2/WheelScreen/sceneWheelScreen@.object")]
    public class WOSWheelView : PopupV3<Unit>, IWOSWheelView, IWOSOuterWheelView, Inner.View.IWOSInnerWheelView, IWosOuterWheelSpinView
    {
        /// <summary>
        /// Handed to every WebImageCachedNode created in InitializeSmallWheel and
        /// InitializeBigWheel. The constructor sets it before those calls; with the order swapped,
        /// the image nodes would receive the field's default null.
        /// </summary>
        private IWebImageLoader _webImageLoader;
        /// <summary>
        /// Read only by OnClose, which logs the popup closing.
        /// </summary>
        private IWOSWheelAnalytics _analytics;

        /// <summary>
        /// Scene nodes assigned in InitializeComponents by FindById. A compound name such as
        /// _cell_8flashCell means the child with id flashCell found under _cell_8. The declaration
        /// order is not numeric, so the Initialize methods rebuild these fields into arrays where
        /// position i is wedge or cell i.
        /// </summary>
        public ControlNode _wheelScreen;
        public ControlNode _bigWheel;
        public ControlNode _smallWheel;
        public ButtonNode _spinBtn;
        public ButtonNode _closeBtn;
        public ControlNode _sfxTransition;
        public ControlNode _wheelMoveAnimation;
        public ContainerNode _winnerArrowContainer;
        public ControlNode _soundSpin;
        public ControlNode _soundStop;
        /// <summary>
        /// _eventPrizeTransitionAnim above is a single node with a playUpgradeCell event for every
        /// index 0 to 11. Each numbered node from _0 to _11 has only off and its own index's
        /// upgrade event among the wrappers below.
        /// </summary>
        public ControlNode _eventPrizeTransitionAnim;
        public ControlNode _eventPrizeTransitionAnim_0;
        public ControlNode _eventPrizeTransitionAnim_1;
        public ControlNode _eventPrizeTransitionAnim_2;
        public ControlNode _eventPrizeTransitionAnim_3;
        public ControlNode _eventPrizeTransitionAnim_4;
        public ControlNode _eventPrizeTransitionAnim_5;
        public ControlNode _eventPrizeTransitionAnim_6;
        public ControlNode _eventPrizeTransitionAnim_7;
        public ControlNode _eventPrizeTransitionAnim_8;
        public ControlNode _eventPrizeTransitionAnim_9;
        public ControlNode _eventPrizeTransitionAnim_10;
        public ControlNode _eventPrizeTransitionAnim_11;
        public ControlNode _smallWheelContainer;
        /// <summary>
        /// Eight glow nodes, one per inner wedge, collected into _smallWheelWinWedgeGlow so
        /// GlowWinWadge can pick one by the winning index.
        /// </summary>
        public ControlNode _innerWinWedgeGlow_0;
        public ControlNode _innerWinWedgeGlow_1;
        public ControlNode _innerWinWedgeGlow_2;
        public ControlNode _innerWinWedgeGlow_3;
        public ControlNode _innerWinWedgeGlow_4;
        public ControlNode _innerWinWedgeGlow_5;
        public ControlNode _innerWinWedgeGlow_6;
        public ControlNode _innerWinWedgeGlow_7;
        public ControlNode _innerWheelCellSRewardsCon;
        public ControlNode _glowSSEnabled;
        public ContainerNode _innerWadgesCon;
        public ControlNode _innerWheelRotate;
        public ControlNode _superStarObject;
        public ContainerNode _rewardPointPH;
        public ContainerNode _rewardUpdatingCon;
        public ControlNode _additionalMultiplier;
        public ControlNode _soundEffect;
        public BitmapTextNode _spinTxt;
        /// <summary>
        /// Twelve white background nodes for the outer cells, found under _wheelMoveAnimation and
        /// indexed through _bigWheelWhiteSell by SetupWedgeBg.
        /// </summary>
        public ControlNode _whiteCell_1;
        public ControlNode _whiteCell_7;
        public ControlNode _whiteCell_4;
        public ControlNode _whiteCell_10;
        public ControlNode _whiteCell_2;
        public ControlNode _whiteCell_8;
        public ControlNode _whiteCell_5;
        public ControlNode _whiteCell_11;
        public ControlNode _whiteCell_3;
        public ControlNode _whiteCell_9;
        public ControlNode _whiteCell_6;
        public ControlNode _whiteCell_0;
        public ControlNode _cellContainer;
        public ControlNode _whiteGlowCell_0;
        public ControlNode _whiteGlowCell_1;
        public ControlNode _whiteGlowCell_2;
        public ControlNode _whiteGlowCell_3;
        public ControlNode _whiteGlowCell_4;
        public ControlNode _whiteGlowCell_5;
        public ControlNode _whiteGlowCell_6;
        public ControlNode _whiteGlowCell_7;
        public ControlNode _whiteGlowCell_8;
        public ControlNode _whiteGlowCell_9;
        public ControlNode _whiteGlowCell_10;
        public ControlNode _whiteGlowCell_11;
        public ControlNode _whiteBlinkTransitionAnim;
        public ControlNode _flashTransitionAnim;
        public ControlNode _baseType;
        public ControlNode _winShimmer;
        public ControlNode _arrowStatus;
        /// <summary>
        /// Index 0 keeps the spelling _smallWheeCellReward_0, and the id string in
        /// InitializeComponents uses the same spelling. A rename must change the field, the lookup
        /// string and the array entries together, because the string has to match the scene id.
        /// </summary>
        public ControlNode _smallWheeCellReward_0;
        public ControlNode _smallWheelCellReward_4;
        public ControlNode _smallWheelCellReward_2;
        public ControlNode _smallWheelCellReward_6;
        public ControlNode _smallWheelCellReward_1;
        public ControlNode _smallWheelCellReward_5;
        public ControlNode _smallWheelCellReward_3;
        public ControlNode _smallWheelCellReward_7;
        public ControlNode _innerWadge_0;
        public ControlNode _innerWadge_1;
        public ControlNode _innerWadge_2;
        public ControlNode _innerWadge_3;
        public ControlNode _innerWadge_4;
        public ControlNode _innerWadge_5;
        public ControlNode _innerWadge_6;
        public ControlNode _innerWadge_7;
        /// <summary>
        /// Twelve update-cell nodes under _rewardUpdatingCon. TransitionAnimation(int[]) plays
        /// them, and InitializeTransition listens on each for newValueStatus to raise
        /// OnWadgeShouldBeRefreshed with that cell's index.
        /// </summary>
        public ControlNode _updateCell_0;
        public ControlNode _updateCell_1;
        public ControlNode _updateCell_2;
        public ControlNode _updateCell_3;
        public ControlNode _updateCell_4;
        public ControlNode _updateCell_5;
        public ControlNode _updateCell_6;
        public ControlNode _updateCell_7;
        public ControlNode _updateCell_8;
        public ControlNode _updateCell_9;
        public ControlNode _updateCell_10;
        public ControlNode _updateCell_11;
        public ControlNode _cell_8;
        public ControlNode _cell_2;
        public ControlNode _cell_10;
        public ControlNode _cell_4;
        public ControlNode _cell_3;
        public ControlNode _cell_9;
        public ControlNode _cell_11;
        public ControlNode _cell_5;
        public ControlNode _cell_0;
        public ControlNode _cell_6;
        public ControlNode _cell_1;
        public ControlNode _cell_7;
        public ControlNode _arrowType;
        /// <summary>
        /// One holder per inner wedge. InitializeSmallWheel adds a WebImageCachedNode as a child of
        /// each, and SetupInnerReward later loads images into those nodes.
        /// </summary>
        public ContainerNode _smallWheeCellReward_0cellPlaceholder;
        public ContainerNode _smallWheelCellReward_4cellPlaceholder;
        public ContainerNode _smallWheelCellReward_2cellPlaceholder;
        public ContainerNode _smallWheelCellReward_6cellPlaceholder;
        public ContainerNode _smallWheelCellReward_1cellPlaceholder;
        public ContainerNode _smallWheelCellReward_5cellPlaceholder;
        public ContainerNode _smallWheelCellReward_3cellPlaceholder;
        public ContainerNode _smallWheelCellReward_7cellPlaceholder;
        /// <summary>
        /// Multiplier labels for the eight inner wedges, written by SetupInnerMultiplier through
        /// _smallWheelSellRewardMultiplier.
        /// </summary>
        public BitmapTextNode _smallWheeCellReward_0multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_4multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_2multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_6multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_1multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_5multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_3multiplierTxt;
        public BitmapTextNode _smallWheelCellReward_7multiplierTxt;
        /// <summary>
        /// Reward holders under each update cell. InitializeBigWheel gives each one a
        /// WebImageCachedNode, and SetupImagesForUpdating fills them with a shared asset.
        /// </summary>
        public ContainerNode _updateCell_0rewardPH;
        public ContainerNode _updateCell_1rewardPH;
        public ContainerNode _updateCell_2rewardPH;
        public ContainerNode _updateCell_3rewardPH;
        public ContainerNode _updateCell_4rewardPH;
        public ContainerNode _updateCell_5rewardPH;
        public ContainerNode _updateCell_6rewardPH;
        public ContainerNode _updateCell_7rewardPH;
        public ContainerNode _updateCell_8rewardPH;
        public ContainerNode _updateCell_9rewardPH;
        public ContainerNode _updateCell_10rewardPH;
        public ContainerNode _updateCell_11rewardPH;
        /// <summary>
        /// Reward sub-nodes of the outer cells. SetupOuterReward switches them to their cards
        /// state, and they are the parents searched for sellReward and cellPlaceholder.
        /// </summary>
        public ControlNode _cell_8cellOuterWedgeReward;
        public ControlNode _cell_2cellOuterWedgeReward;
        public ControlNode _cell_10cellOuterWedgeReward;
        public ControlNode _cell_4cellOuterWedgeReward;
        public ControlNode _cell_3cellOuterWedgeReward;
        public ControlNode _cell_9cellOuterWedgeReward;
        public ControlNode _cell_11cellOuterWedgeReward;
        public ControlNode _cell_5cellOuterWedgeReward;
        public ControlNode _cell_0cellOuterWedgeReward;
        public ControlNode _cell_6cellOuterWedgeReward;
        public ControlNode _cell_1cellOuterWedgeReward;
        public ControlNode _cell_7cellOuterWedgeReward;
        public ControlNode _cell_8flashCell;
        public ControlNode _cell_2flashCell;
        public ControlNode _cell_10flashCell;
        public ControlNode _cell_4flashCell;
        public ControlNode _cell_3flashCell;
        public ControlNode _cell_9flashCell;
        public ControlNode _cell_11flashCell;
        public ControlNode _cell_5flashCell;
        public ControlNode _cell_0flashCell;
        public ControlNode _cell_6flashCell;
        public ControlNode _cell_1flashCell;
        public ControlNode _cell_7flashCell;
        /// <summary>
        /// Outer-cell reward labels, reached by index through _bigWheelSellRewardText in
        /// SetupOuterRewardText.
        /// </summary>
        public BitmapTextNode _cell_8cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_2cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_10cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_4cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_3cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_9cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_11cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_5cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_0cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_6cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_1cellOuterWedgeRewardsellReward;
        public BitmapTextNode _cell_7cellOuterWedgeRewardsellReward;
        /// <summary>
        /// Image holders inside each outer cell's reward node, each given its own
        /// WebImageCachedNode by InitializeBigWheel.
        /// </summary>
        public ContainerNode _cell_8cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_2cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_10cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_4cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_3cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_9cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_11cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_5cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_0cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_6cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_1cellOuterWedgeRewardcellPlaceholder;
        public ContainerNode _cell_7cellOuterWedgeRewardcellPlaceholder;

        /// <summary>
        /// These events start with empty handlers, so the private raisers call them directly
        /// without a null check. The three inner-wheel events declared further down have no default
        /// handler and are raised with ?.Invoke instead.
        /// </summary>
        public event Action SpinClick = () => { };
        
        public event Action TransitionAnimationHide = () => { };
        /// <summary>
        /// Receives the update-cell index, 0 to 11, whose newValueStatus marker fired; the index is
        /// captured per cell in InitializeTransition.
        /// </summary>
        public event Action<int> OnWadgeShouldBeRefreshed = i => { };
        public event Action FinishedLoopRound = () => { };
        public event Action EndStartAnimation = () => { };
        public event Action EndStopAnimation = () => { };

        /// <summary>
        /// The body reads node fields through InitializeSmallWheel and InitializeBigWheel, so those
        /// fields must already hold the nodes found by InitializeComponents when it runs. The
        /// arrays built here keep whatever references the fields hold at that moment.
        /// </summary>
        public WOSWheelView(
            ContainerNode node,
            IHierarchicContentManager contentManager, 
            IWOSWheelAnalytics analytics, 
            IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            // Both dependencies are stored first, because the wheel setup below creates image
            // nodes that take _webImageLoader.
            _webImageLoader = webImageLoader;
            _analytics = analytics;
            
            // The base class's HandleCloseButton is given the close button. OnInitialize
            // separately subscribes OnCloseClicked to the same button's Clicked event.
            HandleCloseButton(_closeBtn);

            // The small-wheel and big-wheel setups touch disjoint fields and nodes in the shown
            // code, so neither depends on the other having run first.
            InitializeSmallWheel();
            InitializeBigWheel();
        }

        /// <summary>
        /// Base initialization runs before this class attaches its three handlers. OnDeinitialize
        /// mirrors this by detaching first and calling the base last.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            SubscribeClose();
            _spinBtn.Clicked += OnSpinClick;
            _closeBtn.Clicked += OnCloseClicked;
        }

        /// <summary>
        /// Removes the same handlers that OnInitialize added. If OnInitialize ran twice with no
        /// deinitialize in between, each handler would be attached twice, and this single pass
        /// would remove only one copy of each.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _spinBtn.Clicked -= OnSpinClick;
            _closeBtn.Clicked -= OnCloseClicked;

            UnSubscribeClose();
            base.OnDeinitialize();
        }

        /// <summary>
        /// The hardware back action closes only while _isCloseAvailable is true. Both
        /// SetButtonsDisabled(true) and SetCloseButtonVisible(false) clear that flag and so block
        /// this path.
        /// </summary>
        protected override void OnBackButton()
        {
            if (_isCloseAvailable)
            {
                DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// Forwards the click to SpinClick subscribers; the view itself does no spin work.
        /// </summary>
        private void OnSpinClick()
        {
            SpinClick();
        }

        /// <summary>
        /// Closes without consulting _isCloseAvailable. This path depends only on the close
        /// button's Disabled and Hidden properties, which SetButtonsDisabled and
        /// SetCloseButtonVisible set.
        /// </summary>
        private void OnCloseClicked()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Locks or unlocks both buttons together. It also sets _isCloseAvailable to the opposite
        /// of value, so back-button closing follows the same lock.
        /// </summary>
        public void SetButtonsDisabled(bool value)
        {
            _isCloseAvailable = !value;
            
            _closeBtn.Disabled = value;
            _spinBtn.Disabled = value;

            // Disabled alone is not enough for the spin button's look, so its state machine is
            // also moved to dis or up to match.
            if (value)
            {
                SpinBtn_Dis();
            }
            else
            {
                SpinBtn_Up();
            }
        }

        /// <summary>
        /// Starts true, so back closing works until one of the two setters clears it. Both setters
        /// write it, and the last call wins. For example, SetCloseButtonVisible(false) followed by
        /// SetButtonsDisabled(false) leaves the flag true while the close button stays hidden.
        /// </summary>
        private bool _isCloseAvailable = true;

        /// <summary>
        /// Hides or shows the close button and sets the back-close flag to the same value. It does
        /// not touch Disabled, so a visible button can still be disabled by an earlier
        /// SetButtonsDisabled(true).
        /// </summary>
        public void SetCloseButtonVisible(bool active) {
            _closeBtn.Hidden = !active;
            _isCloseAvailable = active;
        }
        
        /// <summary>
        /// Paired with UnSubscribeClose; the two are called only from OnInitialize and
        /// OnDeinitialize.
        /// </summary>
        private void SubscribeClose()
        {
            Closed += OnClose;
        }

        private void UnSubscribeClose()
        {
            Closed -= OnClose;
        }

        /// <summary>
        /// Logs on every close regardless of the result passed to Closed.
        /// </summary>
        private void OnClose(OperationResult<Unit> result)
        {
            _analytics.LogClosePopup();
        }

        /// <summary>
        /// The wrappers from here to SfxTransition_PlayTransition each post one fixed event name to
        /// one node's state machine. Each string must match the scene's state-machine event
        /// exactly, including case, and the compiler cannot check that.
        /// </summary>
        public void WheelScreen_PlayAnim()
        {
            _wheelScreen.PostStateMachineEvent("playAnim");
        }

        public void WheelScreen_Static()
        {
            _wheelScreen.PostStateMachineEvent("static");
        }

        /// <summary>
        /// The three big-wheel skins; SetSkin calls one of them together with the matching base and
        /// arrow wrapper.
        /// </summary>
        public void BigWheel_Default()
        {
            _bigWheel.PostStateMachineEvent("default");
        }

        public void BigWheel_Silver()
        {
            _bigWheel.PostStateMachineEvent("silver");
        }

        public void BigWheel_Golden()
        {
            _bigWheel.PostStateMachineEvent("golden");
        }

        /// <summary>
        /// Outer-wheel motion phases. Start and Loop below call the start and loop wrappers, and
        /// InitEvents listens on this same node for the markers that end each phase.
        /// </summary>
        public void WheelMoveAnimation_StaticWheel()
        {
            _wheelMoveAnimation.PostStateMachineEvent("staticWheel");
        }

        public void WheelMoveAnimation_StartWheel()
        {
            _wheelMoveAnimation.PostStateMachineEvent("startWheel");
        }

        public void WheelMoveAnimation_LoopWheel()
        {
            _wheelMoveAnimation.PostStateMachineEvent("loopWheel");
        }

        /// <summary>
        /// One stop event per outer cell, 0 to 11. Stop(position) builds the same names at runtime,
        /// so Stop(5) produces stopWheel_cell_5, exactly as this family's index-5 wrapper does.
        /// </summary>
        public void WheelMoveAnimation_StopWheelCell0()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_0");
        }

        public void WheelMoveAnimation_StopWheelCell1()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_1");
        }

        public void WheelMoveAnimation_StopWheelCell2()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_2");
        }

        public void WheelMoveAnimation_StopWheelCell3()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_3");
        }

        public void WheelMoveAnimation_StopWheelCell4()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_4");
        }

        public void WheelMoveAnimation_StopWheelCell5()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_5");
        }

        public void WheelMoveAnimation_StopWheelCell6()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_6");
        }

        public void WheelMoveAnimation_StopWheelCell7()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_7");
        }

        public void WheelMoveAnimation_StopWheelCell8()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_8");
        }

        public void WheelMoveAnimation_StopWheelCell9()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_9");
        }

        public void WheelMoveAnimation_StopWheelCell10()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_10");
        }

        public void WheelMoveAnimation_StopWheelCell11()
        {
            _wheelMoveAnimation.PostStateMachineEvent("stopWheel_cell_11");
        }

        /// <summary>
        /// White-cell events use hideSell in lower case and ShowSell with a capital S. SetupWedgeBg
        /// sends these same two spellings by index, so a renamed event must change in both places.
        /// </summary>
        public void WhiteCell_1_HideSell()
        {
            _whiteCell_1.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_1_ShowSell()
        {
            _whiteCell_1.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_7_HideSell()
        {
            _whiteCell_7.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_7_ShowSell()
        {
            _whiteCell_7.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_4_HideSell()
        {
            _whiteCell_4.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_4_ShowSell()
        {
            _whiteCell_4.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_10_HideSell()
        {
            _whiteCell_10.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_10_ShowSell()
        {
            _whiteCell_10.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_2_HideSell()
        {
            _whiteCell_2.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_2_ShowSell()
        {
            _whiteCell_2.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_8_HideSell()
        {
            _whiteCell_8.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_8_ShowSell()
        {
            _whiteCell_8.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_5_HideSell()
        {
            _whiteCell_5.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_5_ShowSell()
        {
            _whiteCell_5.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_11_HideSell()
        {
            _whiteCell_11.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_11_ShowSell()
        {
            _whiteCell_11.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_3_HideSell()
        {
            _whiteCell_3.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_3_ShowSell()
        {
            _whiteCell_3.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_9_HideSell()
        {
            _whiteCell_9.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_9_ShowSell()
        {
            _whiteCell_9.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_6_HideSell()
        {
            _whiteCell_6.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_6_ShowSell()
        {
            _whiteCell_6.PostStateMachineEvent("ShowSell");
        }

        public void WhiteCell_0_HideSell()
        {
            _whiteCell_0.PostStateMachineEvent("hideSell");
        }

        public void WhiteCell_0_ShowSell()
        {
            _whiteCell_0.PostStateMachineEvent("ShowSell");
        }

        /// <summary>
        /// Fade controls for the container that holds all twelve outer cells. InitializeTransition
        /// also listens on this container for newValueStatus to raise TransitionAnimationHide.
        /// </summary>
        public void CellContainer_Static()
        {
            _cellContainer.PostStateMachineEvent("static");
        }

        public void CellContainer_FadeOut()
        {
            _cellContainer.PostStateMachineEvent("fadeOut");
        }

        public void CellContainer_FadeIn()
        {
            _cellContainer.PostStateMachineEvent("fadeIn");
        }

        /// <summary>
        /// Each outer cell has three wrapper families: a fade mode on the cell, a coins-or-cards
        /// reward type on its cellOuterWedgeReward child, and a flash on its flashCell child. The
        /// same pattern repeats for every index below.
        /// </summary>
        public void Cell_8_DefaultMode()
        {
            _cell_8.PostStateMachineEvent("defaultMode");
        }

        public void Cell_8_FadeOutMode()
        {
            _cell_8.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_8_FadeInMode()
        {
            _cell_8.PostStateMachineEvent("fadeInMode");
        }

        /// <summary>
        /// SetupOuterReward sends cards to the same reward node by index. In the shown code, coins
        /// is sent only through these wrappers.
        /// </summary>
        public void Cell_8cellOuterWedgeReward_Coins()
        {
            _cell_8cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_8cellOuterWedgeReward_Cards()
        {
            _cell_8cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        /// <summary>
        /// Flash on and off for this cell's flashCell child. Each cell's InitializeTransition
        /// filter listens on the cell itself, not on this child.
        /// </summary>
        public void Cell_8flashCell_OffFlashCell()
        {
            _cell_8flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_8flashCell_PlayFlashCell()
        {
            _cell_8flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_2_DefaultMode()
        {
            _cell_2.PostStateMachineEvent("defaultMode");
        }

        public void Cell_2_FadeOutMode()
        {
            _cell_2.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_2_FadeInMode()
        {
            _cell_2.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_2cellOuterWedgeReward_Coins()
        {
            _cell_2cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_2cellOuterWedgeReward_Cards()
        {
            _cell_2cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_2flashCell_OffFlashCell()
        {
            _cell_2flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_2flashCell_PlayFlashCell()
        {
            _cell_2flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_10_DefaultMode()
        {
            _cell_10.PostStateMachineEvent("defaultMode");
        }

        public void Cell_10_FadeOutMode()
        {
            _cell_10.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_10_FadeInMode()
        {
            _cell_10.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_10cellOuterWedgeReward_Coins()
        {
            _cell_10cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_10cellOuterWedgeReward_Cards()
        {
            _cell_10cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_10flashCell_OffFlashCell()
        {
            _cell_10flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_10flashCell_PlayFlashCell()
        {
            _cell_10flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_4_DefaultMode()
        {
            _cell_4.PostStateMachineEvent("defaultMode");
        }

        public void Cell_4_FadeOutMode()
        {
            _cell_4.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_4_FadeInMode()
        {
            _cell_4.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_4cellOuterWedgeReward_Coins()
        {
            _cell_4cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_4cellOuterWedgeReward_Cards()
        {
            _cell_4cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_4flashCell_OffFlashCell()
        {
            _cell_4flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_4flashCell_PlayFlashCell()
        {
            _cell_4flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_3_DefaultMode()
        {
            _cell_3.PostStateMachineEvent("defaultMode");
        }

        public void Cell_3_FadeOutMode()
        {
            _cell_3.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_3_FadeInMode()
        {
            _cell_3.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_3cellOuterWedgeReward_Coins()
        {
            _cell_3cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_3cellOuterWedgeReward_Cards()
        {
            _cell_3cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_3flashCell_OffFlashCell()
        {
            _cell_3flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_3flashCell_PlayFlashCell()
        {
            _cell_3flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_9_DefaultMode()
        {
            _cell_9.PostStateMachineEvent("defaultMode");
        }

        public void Cell_9_FadeOutMode()
        {
            _cell_9.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_9_FadeInMode()
        {
            _cell_9.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_9cellOuterWedgeReward_Coins()
        {
            _cell_9cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_9cellOuterWedgeReward_Cards()
        {
            _cell_9cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_9flashCell_OffFlashCell()
        {
            _cell_9flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_9flashCell_PlayFlashCell()
        {
            _cell_9flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_11_DefaultMode()
        {
            _cell_11.PostStateMachineEvent("defaultMode");
        }

        public void Cell_11_FadeOutMode()
        {
            _cell_11.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_11_FadeInMode()
        {
            _cell_11.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_11cellOuterWedgeReward_Coins()
        {
            _cell_11cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_11cellOuterWedgeReward_Cards()
        {
            _cell_11cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_11flashCell_OffFlashCell()
        {
            _cell_11flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_11flashCell_PlayFlashCell()
        {
            _cell_11flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_5_DefaultMode()
        {
            _cell_5.PostStateMachineEvent("defaultMode");
        }

        public void Cell_5_FadeOutMode()
        {
            _cell_5.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_5_FadeInMode()
        {
            _cell_5.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_5cellOuterWedgeReward_Coins()
        {
            _cell_5cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_5cellOuterWedgeReward_Cards()
        {
            _cell_5cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_5flashCell_OffFlashCell()
        {
            _cell_5flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_5flashCell_PlayFlashCell()
        {
            _cell_5flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_0_DefaultMode()
        {
            _cell_0.PostStateMachineEvent("defaultMode");
        }

        public void Cell_0_FadeOutMode()
        {
            _cell_0.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_0_FadeInMode()
        {
            _cell_0.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_0cellOuterWedgeReward_Coins()
        {
            _cell_0cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_0cellOuterWedgeReward_Cards()
        {
            _cell_0cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_0flashCell_OffFlashCell()
        {
            _cell_0flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_0flashCell_PlayFlashCell()
        {
            _cell_0flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_6_DefaultMode()
        {
            _cell_6.PostStateMachineEvent("defaultMode");
        }

        public void Cell_6_FadeOutMode()
        {
            _cell_6.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_6_FadeInMode()
        {
            _cell_6.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_6cellOuterWedgeReward_Coins()
        {
            _cell_6cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_6cellOuterWedgeReward_Cards()
        {
            _cell_6cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_6flashCell_OffFlashCell()
        {
            _cell_6flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_6flashCell_PlayFlashCell()
        {
            _cell_6flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_1_DefaultMode()
        {
            _cell_1.PostStateMachineEvent("defaultMode");
        }

        public void Cell_1_FadeOutMode()
        {
            _cell_1.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_1_FadeInMode()
        {
            _cell_1.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_1cellOuterWedgeReward_Coins()
        {
            _cell_1cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_1cellOuterWedgeReward_Cards()
        {
            _cell_1cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_1flashCell_OffFlashCell()
        {
            _cell_1flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_1flashCell_PlayFlashCell()
        {
            _cell_1flashCell.PostStateMachineEvent("playFlashCell");
        }

        public void Cell_7_DefaultMode()
        {
            _cell_7.PostStateMachineEvent("defaultMode");
        }

        public void Cell_7_FadeOutMode()
        {
            _cell_7.PostStateMachineEvent("fadeOutMode");
        }

        public void Cell_7_FadeInMode()
        {
            _cell_7.PostStateMachineEvent("fadeInMode");
        }

        public void Cell_7cellOuterWedgeReward_Coins()
        {
            _cell_7cellOuterWedgeReward.PostStateMachineEvent("coins");
        }

        public void Cell_7cellOuterWedgeReward_Cards()
        {
            _cell_7cellOuterWedgeReward.PostStateMachineEvent("cards");
        }

        public void Cell_7flashCell_OffFlashCell()
        {
            _cell_7flashCell.PostStateMachineEvent("offFlashCell");
        }

        public void Cell_7flashCell_PlayFlashCell()
        {
            _cell_7flashCell.PostStateMachineEvent("playFlashCell");
        }

        /// <summary>
        /// Glow overlays for the twelve outer cells, one show and hide pair each; note the
        /// lower-case showCell here, unlike ShowSell on the white cells.
        /// </summary>
        public void WhiteGlowCell_0_HideCell()
        {
            _whiteGlowCell_0.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_0_ShowCell()
        {
            _whiteGlowCell_0.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_1_HideCell()
        {
            _whiteGlowCell_1.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_1_ShowCell()
        {
            _whiteGlowCell_1.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_2_HideCell()
        {
            _whiteGlowCell_2.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_2_ShowCell()
        {
            _whiteGlowCell_2.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_3_HideCell()
        {
            _whiteGlowCell_3.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_3_ShowCell()
        {
            _whiteGlowCell_3.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_4_HideCell()
        {
            _whiteGlowCell_4.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_4_ShowCell()
        {
            _whiteGlowCell_4.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_5_HideCell()
        {
            _whiteGlowCell_5.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_5_ShowCell()
        {
            _whiteGlowCell_5.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_6_HideCell()
        {
            _whiteGlowCell_6.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_6_ShowCell()
        {
            _whiteGlowCell_6.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_7_HideCell()
        {
            _whiteGlowCell_7.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_7_ShowCell()
        {
            _whiteGlowCell_7.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_8_HideCell()
        {
            _whiteGlowCell_8.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_8_ShowCell()
        {
            _whiteGlowCell_8.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_9_HideCell()
        {
            _whiteGlowCell_9.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_9_ShowCell()
        {
            _whiteGlowCell_9.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_10_HideCell()
        {
            _whiteGlowCell_10.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_10_ShowCell()
        {
            _whiteGlowCell_10.PostStateMachineEvent("showCell");
        }

        public void WhiteGlowCell_11_HideCell()
        {
            _whiteGlowCell_11.PostStateMachineEvent("hideCell");
        }

        public void WhiteGlowCell_11_ShowCell()
        {
            _whiteGlowCell_11.PostStateMachineEvent("showCell");
        }

        /// <summary>
        /// Whole-wheel blink and flash overlays found under _wheelMoveAnimation.
        /// </summary>
        public void WhiteBlinkTransitionAnim_OffBlink()
        {
            _whiteBlinkTransitionAnim.PostStateMachineEvent("offBlink");
        }

        public void WhiteBlinkTransitionAnim_PlayBlink()
        {
            _whiteBlinkTransitionAnim.PostStateMachineEvent("playBlink");
        }

        public void FlashTransitionAnim_OffFlash()
        {
            _flashTransitionAnim.PostStateMachineEvent("offFlash");
        }

        public void FlashTransitionAnim_PlayFlash()
        {
            _flashTransitionAnim.PostStateMachineEvent("playFlash");
        }

        /// <summary>
        /// Wheel base look; SetSkin picks one of these three to match the chosen skin.
        /// </summary>
        public void BaseType_BaseDefault()
        {
            _baseType.PostStateMachineEvent("baseDefault");
        }

        public void BaseType_BaseSilver()
        {
            _baseType.PostStateMachineEvent("baseSilver");
        }

        public void BaseType_BaseGolden()
        {
            _baseType.PostStateMachineEvent("baseGolden");
        }

        /// <summary>
        /// Shimmer wrappers that use the same names as Win. Win sends them through the async
        /// variant with a token and waits for it, while these wrappers return at once.
        /// </summary>
        public void WinShimmer_Off()
        {
            _winShimmer.PostStateMachineEvent("off");
        }

        public void WinShimmer_GreenWin()
        {
            _winShimmer.PostStateMachineEvent("greenWin");
        }

        public void WinShimmer_SilverWin()
        {
            _winShimmer.PostStateMachineEvent("silverWin");
        }

        public void WinShimmer_GoldenWin()
        {
            _winShimmer.PostStateMachineEvent("goldenWin");
        }

        /// <summary>
        /// OnArrowHit calls the hit wrapper when _wheelMoveAnimation emits arrowHit. The default
        /// wrapper is the way back from that state.
        /// </summary>
        public void ArrowStatus_Default()
        {
            _arrowStatus.PostStateMachineEvent("default");
        }

        public void ArrowStatus_Hit()
        {
            _arrowStatus.PostStateMachineEvent("hit");
        }

        /// <summary>
        /// Arrow look that SetSkin keeps in step with the wheel skin.
        /// </summary>
        public void ArrowType_ArrowDefault()
        {
            _arrowType.PostStateMachineEvent("arrowDefault");
        }

        public void ArrowType_ArrowSilver()
        {
            _arrowType.PostStateMachineEvent("arrowSilver");
        }

        public void ArrowType_ArrowGolden()
        {
            _arrowType.PostStateMachineEvent("arrowGolden");
        }

        /// <summary>
        /// Start and stop sounds for the outer wheel, each with its own off event.
        /// </summary>
        public void SoundSpin_OffSound()
        {
            _soundSpin.PostStateMachineEvent("offSound");
        }

        public void SoundSpin_SoundSpin()
        {
            _soundSpin.PostStateMachineEvent("soundSpin");
        }

        public void SoundStop_OffSoundStop()
        {
            _soundStop.PostStateMachineEvent("offSoundStop");
        }

        public void SoundStop_SoundStop()
        {
            _soundStop.PostStateMachineEvent("soundStop");
        }

        /// <summary>
        /// Shared transition node. The parameterless TransitionAnimation posts playTransitionAnim
        /// here through the async variant and waits for it to finish.
        /// </summary>
        public void EventPrizeTransitionAnim_Off()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_PlayTransitionAnim()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playTransitionAnim");
        }

        /// <summary>
        /// Upgrade events for every cell index on the one shared node, distinct from the per-index
        /// nodes that follow.
        /// </summary>
        public void EventPrizeTransitionAnim_PlayUpgradeCell0()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_0");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell1()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_1");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell2()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_2");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell3()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_3");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell4()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_4");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell5()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_5");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell6()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_6");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell7()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_7");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell8()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_8");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell9()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_9");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell10()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_10");
        }

        public void EventPrizeTransitionAnim_PlayUpgradeCell11()
        {
            _eventPrizeTransitionAnim.PostStateMachineEvent("playUpgradeCell_11");
        }

        /// <summary>
        /// Each numbered transition node exposes off and the upgrade event for its own index only.
        /// These nodes are also collected into _bigWheelWadgeTransitionAnimNode in index order.
        /// </summary>
        public void EventPrizeTransitionAnim_0_Off()
        {
            _eventPrizeTransitionAnim_0.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_0_PlayUpgradeCell0()
        {
            _eventPrizeTransitionAnim_0.PostStateMachineEvent("playUpgradeCell_0");
        }

        public void EventPrizeTransitionAnim_1_Off()
        {
            _eventPrizeTransitionAnim_1.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_1_PlayUpgradeCell1()
        {
            _eventPrizeTransitionAnim_1.PostStateMachineEvent("playUpgradeCell_1");
        }

        public void EventPrizeTransitionAnim_2_Off()
        {
            _eventPrizeTransitionAnim_2.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_2_PlayUpgradeCell2()
        {
            _eventPrizeTransitionAnim_2.PostStateMachineEvent("playUpgradeCell_2");
        }

        public void EventPrizeTransitionAnim_3_Off()
        {
            _eventPrizeTransitionAnim_3.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_3_PlayUpgradeCell3()
        {
            _eventPrizeTransitionAnim_3.PostStateMachineEvent("playUpgradeCell_3");
        }

        public void EventPrizeTransitionAnim_4_Off()
        {
            _eventPrizeTransitionAnim_4.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_4_PlayUpgradeCell4()
        {
            _eventPrizeTransitionAnim_4.PostStateMachineEvent("playUpgradeCell_4");
        }

        public void EventPrizeTransitionAnim_5_Off()
        {
            _eventPrizeTransitionAnim_5.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_5_PlayUpgradeCell5()
        {
            _eventPrizeTransitionAnim_5.PostStateMachineEvent("playUpgradeCell_5");
        }

        public void EventPrizeTransitionAnim_6_Off()
        {
            _eventPrizeTransitionAnim_6.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_6_PlayUpgradeCell6()
        {
            _eventPrizeTransitionAnim_6.PostStateMachineEvent("playUpgradeCell_6");
        }

        public void EventPrizeTransitionAnim_7_Off()
        {
            _eventPrizeTransitionAnim_7.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_7_PlayUpgradeCell7()
        {
            _eventPrizeTransitionAnim_7.PostStateMachineEvent("playUpgradeCell_7");
        }

        public void EventPrizeTransitionAnim_8_Off()
        {
            _eventPrizeTransitionAnim_8.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_8_PlayUpgradeCell8()
        {
            _eventPrizeTransitionAnim_8.PostStateMachineEvent("playUpgradeCell_8");
        }

        public void EventPrizeTransitionAnim_9_Off()
        {
            _eventPrizeTransitionAnim_9.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_9_PlayUpgradeCell9()
        {
            _eventPrizeTransitionAnim_9.PostStateMachineEvent("playUpgradeCell_9");
        }

        public void EventPrizeTransitionAnim_10_Off()
        {
            _eventPrizeTransitionAnim_10.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_10_PlayUpgradeCell10()
        {
            _eventPrizeTransitionAnim_10.PostStateMachineEvent("playUpgradeCell_10");
        }

        public void EventPrizeTransitionAnim_11_Off()
        {
            _eventPrizeTransitionAnim_11.PostStateMachineEvent("off");
        }

        public void EventPrizeTransitionAnim_11_PlayUpgradeCell11()
        {
            _eventPrizeTransitionAnim_11.PostStateMachineEvent("playUpgradeCell_11");
        }

        /// <summary>
        /// SetInnerWheelActive picks between these two.
        /// </summary>
        public void SmallWheel_DisableToSpin()
        {
            _smallWheel.PostStateMachineEvent("disableToSpin");
        }

        public void SmallWheel_EnableToSpin()
        {
            _smallWheel.PostStateMachineEvent("enableToSpin");
        }

        /// <summary>
        /// PlayScaleAnimation sends scaleAnimation here together with the rewards container's
        /// scaleAnim.
        /// </summary>
        public void SmallWheelContainer_DefaultCondition()
        {
            _smallWheelContainer.PostStateMachineEvent("defaultCondition");
        }

        public void SmallWheelContainer_ScaleAnimation()
        {
            _smallWheelContainer.PostStateMachineEvent("scaleAnimation");
        }

        /// <summary>
        /// Win glow for each inner wedge. GlowWinWadge sends winMode through the async variant so a
        /// caller can wait for it.
        /// </summary>
        public void InnerWinWedgeGlow_0_Off()
        {
            _innerWinWedgeGlow_0.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_0_WinMode()
        {
            _innerWinWedgeGlow_0.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_1_Off()
        {
            _innerWinWedgeGlow_1.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_1_WinMode()
        {
            _innerWinWedgeGlow_1.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_2_Off()
        {
            _innerWinWedgeGlow_2.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_2_WinMode()
        {
            _innerWinWedgeGlow_2.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_3_Off()
        {
            _innerWinWedgeGlow_3.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_3_WinMode()
        {
            _innerWinWedgeGlow_3.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_4_Off()
        {
            _innerWinWedgeGlow_4.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_4_WinMode()
        {
            _innerWinWedgeGlow_4.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_5_Off()
        {
            _innerWinWedgeGlow_5.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_5_WinMode()
        {
            _innerWinWedgeGlow_5.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_6_Off()
        {
            _innerWinWedgeGlow_6.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_6_WinMode()
        {
            _innerWinWedgeGlow_6.PostStateMachineEvent("winMode");
        }

        public void InnerWinWedgeGlow_7_Off()
        {
            _innerWinWedgeGlow_7.PostStateMachineEvent("off");
        }

        public void InnerWinWedgeGlow_7_WinMode()
        {
            _innerWinWedgeGlow_7.PostStateMachineEvent("winMode");
        }

        /// <summary>
        /// The container of the eight inner reward nodes. PlayScaleAnimation triggers scaleAnim
        /// here alongside the wheel container's scale.
        /// </summary>
        public void InnerWheelCellSRewardsCon_Default()
        {
            _innerWheelCellSRewardsCon.PostStateMachineEvent("default");
        }

        public void InnerWheelCellSRewardsCon_ScaleAnim()
        {
            _innerWheelCellSRewardsCon.PostStateMachineEvent("scaleAnim");
        }

        /// <summary>
        /// Each inner reward node has three display states: hide, image placeholder, and multiplier
        /// text. SetupInnerReward and SetupInnerMultiplier send the last two by index through
        /// StateMachine.SendEvent.
        /// </summary>
        public void SmallWheeCellReward_0_Hide()
        {
            _smallWheeCellReward_0.PostStateMachineEvent("hide");
        }

        public void SmallWheeCellReward_0_DynamicPlaceholder()
        {
            _smallWheeCellReward_0.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheeCellReward_0_MultiplierTxt()
        {
            _smallWheeCellReward_0.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_4_Hide()
        {
            _smallWheelCellReward_4.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_4_DynamicPlaceholder()
        {
            _smallWheelCellReward_4.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_4_MultiplierTxt()
        {
            _smallWheelCellReward_4.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_2_Hide()
        {
            _smallWheelCellReward_2.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_2_DynamicPlaceholder()
        {
            _smallWheelCellReward_2.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_2_MultiplierTxt()
        {
            _smallWheelCellReward_2.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_6_Hide()
        {
            _smallWheelCellReward_6.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_6_DynamicPlaceholder()
        {
            _smallWheelCellReward_6.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_6_MultiplierTxt()
        {
            _smallWheelCellReward_6.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_1_Hide()
        {
            _smallWheelCellReward_1.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_1_DynamicPlaceholder()
        {
            _smallWheelCellReward_1.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_1_MultiplierTxt()
        {
            _smallWheelCellReward_1.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_5_Hide()
        {
            _smallWheelCellReward_5.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_5_DynamicPlaceholder()
        {
            _smallWheelCellReward_5.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_5_MultiplierTxt()
        {
            _smallWheelCellReward_5.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_3_Hide()
        {
            _smallWheelCellReward_3.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_3_DynamicPlaceholder()
        {
            _smallWheelCellReward_3.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_3_MultiplierTxt()
        {
            _smallWheelCellReward_3.PostStateMachineEvent("multiplierTxt");
        }

        public void SmallWheelCellReward_7_Hide()
        {
            _smallWheelCellReward_7.PostStateMachineEvent("hide");
        }

        public void SmallWheelCellReward_7_DynamicPlaceholder()
        {
            _smallWheelCellReward_7.PostStateMachineEvent("dynamicPlaceholder");
        }

        public void SmallWheelCellReward_7_MultiplierTxt()
        {
            _smallWheelCellReward_7.PostStateMachineEvent("multiplierTxt");
        }

        /// <summary>
        /// ShowStartAnimation posts playGlowAnim to this node asynchronously and waits for it
        /// before going on.
        /// </summary>
        public void GlowSSEnabled_OffGlowAnim()
        {
            _glowSSEnabled.PostStateMachineEvent("offGlowAnim");
        }

        public void GlowSSEnabled_PlayGlowAnim()
        {
            _glowSSEnabled.PostStateMachineEvent("playGlowAnim");
        }

        /// <summary>
        /// Five status events per inner wedge. ShowStartAnimation sends statusDimmedAnim to all
        /// eight wedges through the _smallWheelWadges array.
        /// </summary>
        public void InnerWadge_0_StatusTranslucent()
        {
            _innerWadge_0.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_0_StatusTransparentAnim()
        {
            _innerWadge_0.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_0_StatusTransparentStatic()
        {
            _innerWadge_0.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_0_StatusDimmedAnim()
        {
            _innerWadge_0.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_0_StatusDimmedStatic()
        {
            _innerWadge_0.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_1_StatusTranslucent()
        {
            _innerWadge_1.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_1_StatusTransparentAnim()
        {
            _innerWadge_1.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_1_StatusTransparentStatic()
        {
            _innerWadge_1.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_1_StatusDimmedAnim()
        {
            _innerWadge_1.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_1_StatusDimmedStatic()
        {
            _innerWadge_1.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_2_StatusTranslucent()
        {
            _innerWadge_2.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_2_StatusTransparentAnim()
        {
            _innerWadge_2.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_2_StatusTransparentStatic()
        {
            _innerWadge_2.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_2_StatusDimmedAnim()
        {
            _innerWadge_2.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_2_StatusDimmedStatic()
        {
            _innerWadge_2.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_3_StatusTranslucent()
        {
            _innerWadge_3.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_3_StatusTransparentAnim()
        {
            _innerWadge_3.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_3_StatusTransparentStatic()
        {
            _innerWadge_3.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_3_StatusDimmedAnim()
        {
            _innerWadge_3.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_3_StatusDimmedStatic()
        {
            _innerWadge_3.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_4_StatusTranslucent()
        {
            _innerWadge_4.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_4_StatusTransparentAnim()
        {
            _innerWadge_4.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_4_StatusTransparentStatic()
        {
            _innerWadge_4.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_4_StatusDimmedAnim()
        {
            _innerWadge_4.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_4_StatusDimmedStatic()
        {
            _innerWadge_4.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_5_StatusTranslucent()
        {
            _innerWadge_5.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_5_StatusTransparentAnim()
        {
            _innerWadge_5.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_5_StatusTransparentStatic()
        {
            _innerWadge_5.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_5_StatusDimmedAnim()
        {
            _innerWadge_5.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_5_StatusDimmedStatic()
        {
            _innerWadge_5.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_6_StatusTranslucent()
        {
            _innerWadge_6.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_6_StatusTransparentAnim()
        {
            _innerWadge_6.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_6_StatusTransparentStatic()
        {
            _innerWadge_6.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_6_StatusDimmedAnim()
        {
            _innerWadge_6.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_6_StatusDimmedStatic()
        {
            _innerWadge_6.PostStateMachineEvent("statusDimmedStatic");
        }

        public void InnerWadge_7_StatusTranslucent()
        {
            _innerWadge_7.PostStateMachineEvent("statusTranslucent");
        }

        public void InnerWadge_7_StatusTransparentAnim()
        {
            _innerWadge_7.PostStateMachineEvent("statusTransparentAnim");
        }

        public void InnerWadge_7_StatusTransparentStatic()
        {
            _innerWadge_7.PostStateMachineEvent("statusTransparentStatic");
        }

        public void InnerWadge_7_StatusDimmedAnim()
        {
            _innerWadge_7.PostStateMachineEvent("statusDimmedAnim");
        }

        public void InnerWadge_7_StatusDimmedStatic()
        {
            _innerWadge_7.PostStateMachineEvent("statusDimmedStatic");
        }

        /// <summary>
        /// Inner-wheel rotation phases. InitializeEventFilersForOuterAnim listens on this node for
        /// EndStartAnim, FinishLoopAnim and EndStopAnim.
        /// </summary>
        public void InnerWheelRotate_Off()
        {
            _innerWheelRotate.PostStateMachineEvent("off");
        }

        public void InnerWheelRotate_Start()
        {
            _innerWheelRotate.PostStateMachineEvent("start");
        }

        public void InnerWheelRotate_Loop()
        {
            _innerWheelRotate.PostStateMachineEvent("loop");
        }

        /// <summary>
        /// Stop events exist for indices 0 to 7 only. StartStopInnerWheel builds stop_N from its
        /// argument, so StartStopInnerWheel(3) produces stop_3, the same name as this family's
        /// index-3 wrapper.
        /// </summary>
        public void InnerWheelRotate_Stop0()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_0");
        }

        public void InnerWheelRotate_Stop1()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_1");
        }

        public void InnerWheelRotate_Stop2()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_2");
        }

        public void InnerWheelRotate_Stop3()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_3");
        }

        public void InnerWheelRotate_Stop4()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_4");
        }

        public void InnerWheelRotate_Stop5()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_5");
        }

        public void InnerWheelRotate_Stop6()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_6");
        }

        public void InnerWheelRotate_Stop7()
        {
            _innerWheelRotate.PostStateMachineEvent("stop_7");
        }

        /// <summary>
        /// Super-star states. FadeOutSuperStar, HitSuperStar and StarHitStar call three of these,
        /// and ShowStartAnimation also sends ssWOStarHitStar.
        /// </summary>
        public void SuperStarObject_SSDisabled()
        {
            _superStarObject.PostStateMachineEvent("sSDisabled");
        }

        public void SuperStarObject_SSEnabled()
        {
            _superStarObject.PostStateMachineEvent("sSEnabled");
        }

        public void SuperStarObject_SSFadeOut()
        {
            _superStarObject.PostStateMachineEvent("sSFadeOut");
        }

        public void SuperStarObject_SSWOStar()
        {
            _superStarObject.PostStateMachineEvent("sSWOStar");
        }

        public void SuperStarObject_SsWOStarHit()
        {
            _superStarObject.PostStateMachineEvent("ssWOStarHit");
        }

        public void SuperStarObject_SsWOStarHitStar()
        {
            _superStarObject.PostStateMachineEvent("ssWOStarHitStar");
        }

        public void SuperStarObject_SsWOStarHitStarActive()
        {
            _superStarObject.PostStateMachineEvent("ssWOStarHitStarActive");
        }

        /// <summary>
        /// Per-update-cell animation. TransitionAnimation(int[]) posts playAnim to chosen cells
        /// asynchronously, while hide is available only through these wrappers.
        /// </summary>
        public void UpdateCell_0_Hide()
        {
            _updateCell_0.PostStateMachineEvent("hide");
        }

        public void UpdateCell_0_PlayAnim()
        {
            _updateCell_0.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_1_Hide()
        {
            _updateCell_1.PostStateMachineEvent("hide");
        }

        public void UpdateCell_1_PlayAnim()
        {
            _updateCell_1.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_2_Hide()
        {
            _updateCell_2.PostStateMachineEvent("hide");
        }

        public void UpdateCell_2_PlayAnim()
        {
            _updateCell_2.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_3_Hide()
        {
            _updateCell_3.PostStateMachineEvent("hide");
        }

        public void UpdateCell_3_PlayAnim()
        {
            _updateCell_3.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_4_Hide()
        {
            _updateCell_4.PostStateMachineEvent("hide");
        }

        public void UpdateCell_4_PlayAnim()
        {
            _updateCell_4.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_5_Hide()
        {
            _updateCell_5.PostStateMachineEvent("hide");
        }

        public void UpdateCell_5_PlayAnim()
        {
            _updateCell_5.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_6_Hide()
        {
            _updateCell_6.PostStateMachineEvent("hide");
        }

        public void UpdateCell_6_PlayAnim()
        {
            _updateCell_6.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_7_Hide()
        {
            _updateCell_7.PostStateMachineEvent("hide");
        }

        public void UpdateCell_7_PlayAnim()
        {
            _updateCell_7.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_8_Hide()
        {
            _updateCell_8.PostStateMachineEvent("hide");
        }

        public void UpdateCell_8_PlayAnim()
        {
            _updateCell_8.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_9_Hide()
        {
            _updateCell_9.PostStateMachineEvent("hide");
        }

        public void UpdateCell_9_PlayAnim()
        {
            _updateCell_9.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_10_Hide()
        {
            _updateCell_10.PostStateMachineEvent("hide");
        }

        public void UpdateCell_10_PlayAnim()
        {
            _updateCell_10.PostStateMachineEvent("playAnim");
        }

        public void UpdateCell_11_Hide()
        {
            _updateCell_11.PostStateMachineEvent("hide");
        }

        public void UpdateCell_11_PlayAnim()
        {
            _updateCell_11.PostStateMachineEvent("playAnim");
        }

        /// <summary>
        /// The play wrapper is what ShowStartAnimation starts before waiting for this node's
        /// startEventTransition marker. The off event keeps the scene's spelling, Multilplier.
        /// </summary>
        public void AdditionalMultiplier_OffAdditionalMultilplierAnim()
        {
            _additionalMultiplier.PostStateMachineEvent("offAdditionalMultilplierAnim");
        }

        public void AdditionalMultiplier_PlayAdditionalMultiplierAnim()
        {
            _additionalMultiplier.PostStateMachineEvent("playAdditionalMultiplierAnim");
        }

        /// <summary>
        /// Swoosh sound on and off for the inner wheel area.
        /// </summary>
        public void SoundEffect_OffSwooshSound()
        {
            _soundEffect.PostStateMachineEvent("offSwooshSound");
        }

        public void SoundEffect_PlaySwooshSound()
        {
            _soundEffect.PostStateMachineEvent("playSwooshSound");
        }

        /// <summary>
        /// SetButtonsDisabled calls up or dis to match the spin button's Disabled state; the two
        /// sound events are separate from that.
        /// </summary>
        public void SpinBtn_NoSound()
        {
            _spinBtn.PostStateMachineEvent("noSound");
        }

        public void SpinBtn_SoundClickBtn()
        {
            _spinBtn.PostStateMachineEvent("soundClickBtn");
        }

        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }

        public void SpinBtn_Dis()
        {
            _spinBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// Close-button hover sound and normal state. Hiding and disabling are done through
        /// properties elsewhere, not through these events.
        /// </summary>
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
        /// Screen-level transition sound.
        /// </summary>
        public void SfxTransition_Off()
        {
            _sfxTransition.PostStateMachineEvent("off");
        }

        public void SfxTransition_PlayTransition()
        {
            _sfxTransition.PostStateMachineEvent("playTransition");
        }

        /// <summary>
        /// Resolves every scene node by id. Each lookup searches from an already-found parent, so
        /// statements must stay in an order where the parent is assigned first. For example,
        /// _cell_8 needs _cellContainer, which needs _wheelMoveAnimation, which needs _bigWheel,
        /// which needs _wheelScreen.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The whole hierarchy hangs off wheelScreen found under _sceneObject. If this lookup
            // yields nothing, every later lookup through _wheelScreen has no parent to search
            // from.
            _wheelScreen = _sceneObject.FindById<ControlNode>("wheelScreen");
            _bigWheel = _wheelScreen.FindById<ControlNode>("bigWheel");
            _smallWheel = _wheelScreen.FindById<ControlNode>("smallWheel");
            _spinBtn = _wheelScreen.FindById<ButtonNode>("spinBtn");
            _closeBtn = _wheelScreen.FindById<ButtonNode>("closeBtn");
            _sfxTransition = _wheelScreen.FindById<ControlNode>("sfxTransition");
            // Nodes under the big wheel are searched from _bigWheel, and the transition nodes 0 to
            // 11 are found under the same parent.
            _wheelMoveAnimation = _bigWheel.FindById<ControlNode>("wheelMoveAnimation");
            _winnerArrowContainer = _bigWheel.FindById<ContainerNode>("winnerArrowContainer");
            _soundSpin = _bigWheel.FindById<ControlNode>("soundSpin");
            _soundStop = _bigWheel.FindById<ControlNode>("soundStop");
            _eventPrizeTransitionAnim = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim");
            _eventPrizeTransitionAnim_0 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_0");
            _eventPrizeTransitionAnim_1 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_1");
            _eventPrizeTransitionAnim_2 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_2");
            _eventPrizeTransitionAnim_3 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_3");
            _eventPrizeTransitionAnim_4 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_4");
            _eventPrizeTransitionAnim_5 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_5");
            _eventPrizeTransitionAnim_6 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_6");
            _eventPrizeTransitionAnim_7 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_7");
            _eventPrizeTransitionAnim_8 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_8");
            _eventPrizeTransitionAnim_9 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_9");
            _eventPrizeTransitionAnim_10 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_10");
            _eventPrizeTransitionAnim_11 = _bigWheel.FindById<ControlNode>("eventPrizeTransitionAnim_11");
            // Inner-wheel nodes, including the rotate and additional-multiplier nodes that receive
            // event filters, are all searched from _smallWheel.
            _smallWheelContainer = _smallWheel.FindById<ControlNode>("smallWheelContainer");
            _innerWinWedgeGlow_0 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_0");
            _innerWinWedgeGlow_1 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_1");
            _innerWinWedgeGlow_2 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_2");
            _innerWinWedgeGlow_3 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_3");
            _innerWinWedgeGlow_4 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_4");
            _innerWinWedgeGlow_5 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_5");
            _innerWinWedgeGlow_6 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_6");
            _innerWinWedgeGlow_7 = _smallWheel.FindById<ControlNode>("innerWinWedgeGlow_7");
            _innerWheelCellSRewardsCon = _smallWheel.FindById<ControlNode>("innerWheelCellSRewardsCon");
            _glowSSEnabled = _smallWheel.FindById<ControlNode>("glowSSEnabled");
            _innerWadgesCon = _smallWheel.FindById<ContainerNode>("innerWadgesCon");
            _innerWheelRotate = _smallWheel.FindById<ControlNode>("innerWheelRotate");
            _superStarObject = _smallWheel.FindById<ControlNode>("superStarObject");
            _rewardPointPH = _smallWheel.FindById<ContainerNode>("rewardPointPH");
            _rewardUpdatingCon = _smallWheel.FindById<ContainerNode>("rewardUpdatingCon");
            _additionalMultiplier = _smallWheel.FindById<ControlNode>("additionalMultiplier");
            _soundEffect = _smallWheel.FindById<ControlNode>("soundEffect");
            // The spin label is found under the spin button itself.
            _spinTxt = _spinBtn.FindById<BitmapTextNode>("spinTxt");
            // White cells, glow cells, the cell container and the blink and flash overlays are all
            // children of _wheelMoveAnimation, found at 2114, so this group must follow that line.
            _whiteCell_1 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_1");
            _whiteCell_7 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_7");
            _whiteCell_4 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_4");
            _whiteCell_10 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_10");
            _whiteCell_2 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_2");
            _whiteCell_8 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_8");
            _whiteCell_5 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_5");
            _whiteCell_11 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_11");
            _whiteCell_3 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_3");
            _whiteCell_9 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_9");
            _whiteCell_6 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_6");
            _whiteCell_0 = _wheelMoveAnimation.FindById<ControlNode>("whiteCell_0");
            _cellContainer = _wheelMoveAnimation.FindById<ControlNode>("cellContainer");
            _whiteGlowCell_0 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_0");
            _whiteGlowCell_1 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_1");
            _whiteGlowCell_2 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_2");
            _whiteGlowCell_3 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_3");
            _whiteGlowCell_4 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_4");
            _whiteGlowCell_5 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_5");
            _whiteGlowCell_6 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_6");
            _whiteGlowCell_7 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_7");
            _whiteGlowCell_8 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_8");
            _whiteGlowCell_9 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_9");
            _whiteGlowCell_10 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_10");
            _whiteGlowCell_11 = _wheelMoveAnimation.FindById<ControlNode>("whiteGlowCell_11");
            _whiteBlinkTransitionAnim = _wheelMoveAnimation.FindById<ControlNode>("whiteBlinkTransitionAnim");
            _flashTransitionAnim = _wheelMoveAnimation.FindById<ControlNode>("flashTransitionAnim");
            // Arrow base, shimmer and status are looked up inside the winner arrow container from
            // 2115.
            _baseType = _winnerArrowContainer.FindById<ControlNode>("baseType");
            _winShimmer = _winnerArrowContainer.FindById<ControlNode>("winShimmer");
            _arrowStatus = _winnerArrowContainer.FindById<ControlNode>("arrowStatus");
            // Inner reward roots come from the rewards container at 2140; index 0 keeps its
            // spelling without the l.
            _smallWheeCellReward_0 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheeCellReward_0");
            _smallWheelCellReward_4 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_4");
            _smallWheelCellReward_2 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_2");
            _smallWheelCellReward_6 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_6");
            _smallWheelCellReward_1 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_1");
            _smallWheelCellReward_5 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_5");
            _smallWheelCellReward_3 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_3");
            _smallWheelCellReward_7 = _innerWheelCellSRewardsCon.FindById<ControlNode>("smallWheelCellReward_7");
            // Wedges and update cells come from their own containers, found earlier at 2142 and
            // 2146.
            _innerWadge_0 = _innerWadgesCon.FindById<ControlNode>("innerWadge_0");
            _innerWadge_1 = _innerWadgesCon.FindById<ControlNode>("innerWadge_1");
            _innerWadge_2 = _innerWadgesCon.FindById<ControlNode>("innerWadge_2");
            _innerWadge_3 = _innerWadgesCon.FindById<ControlNode>("innerWadge_3");
            _innerWadge_4 = _innerWadgesCon.FindById<ControlNode>("innerWadge_4");
            _innerWadge_5 = _innerWadgesCon.FindById<ControlNode>("innerWadge_5");
            _innerWadge_6 = _innerWadgesCon.FindById<ControlNode>("innerWadge_6");
            _innerWadge_7 = _innerWadgesCon.FindById<ControlNode>("innerWadge_7");
            _updateCell_0 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_0");
            _updateCell_1 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_1");
            _updateCell_2 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_2");
            _updateCell_3 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_3");
            _updateCell_4 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_4");
            _updateCell_5 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_5");
            _updateCell_6 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_6");
            _updateCell_7 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_7");
            _updateCell_8 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_8");
            _updateCell_9 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_9");
            _updateCell_10 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_10");
            _updateCell_11 = _rewardUpdatingCon.FindById<ControlNode>("updateCell_11");
            // Outer cells are children of the cell container from 2162; their reward and flash
            // children are looked up later in this method.
            _cell_8 = _cellContainer.FindById<ControlNode>("cell_8");
            _cell_2 = _cellContainer.FindById<ControlNode>("cell_2");
            _cell_10 = _cellContainer.FindById<ControlNode>("cell_10");
            _cell_4 = _cellContainer.FindById<ControlNode>("cell_4");
            _cell_3 = _cellContainer.FindById<ControlNode>("cell_3");
            _cell_9 = _cellContainer.FindById<ControlNode>("cell_9");
            _cell_11 = _cellContainer.FindById<ControlNode>("cell_11");
            _cell_5 = _cellContainer.FindById<ControlNode>("cell_5");
            _cell_0 = _cellContainer.FindById<ControlNode>("cell_0");
            _cell_6 = _cellContainer.FindById<ControlNode>("cell_6");
            _cell_1 = _cellContainer.FindById<ControlNode>("cell_1");
            _cell_7 = _cellContainer.FindById<ControlNode>("cell_7");
            // arrowType lives under arrowStatus, so this lookup must stay after 2179.
            _arrowType = _arrowStatus.FindById<ControlNode>("arrowType");
            // The same ids, such as cellPlaceholder, multiplierTxt, rewardPH, flashCell and
            // sellReward, appear under every cell. Each is looked up from that cell's own node so
            // every field gets its own cell's child.
            _smallWheeCellReward_0cellPlaceholder = _smallWheeCellReward_0.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_4cellPlaceholder = _smallWheelCellReward_4.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_2cellPlaceholder = _smallWheelCellReward_2.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_6cellPlaceholder = _smallWheelCellReward_6.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_1cellPlaceholder = _smallWheelCellReward_1.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_5cellPlaceholder = _smallWheelCellReward_5.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_3cellPlaceholder = _smallWheelCellReward_3.FindById<ContainerNode>("cellPlaceholder");
            _smallWheelCellReward_7cellPlaceholder = _smallWheelCellReward_7.FindById<ContainerNode>("cellPlaceholder");
            _smallWheeCellReward_0multiplierTxt = _smallWheeCellReward_0.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_4multiplierTxt = _smallWheelCellReward_4.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_2multiplierTxt = _smallWheelCellReward_2.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_6multiplierTxt = _smallWheelCellReward_6.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_1multiplierTxt = _smallWheelCellReward_1.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_5multiplierTxt = _smallWheelCellReward_5.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_3multiplierTxt = _smallWheelCellReward_3.FindById<BitmapTextNode>("multiplierTxt");
            _smallWheelCellReward_7multiplierTxt = _smallWheelCellReward_7.FindById<BitmapTextNode>("multiplierTxt");
            _updateCell_0rewardPH = _updateCell_0.FindById<ContainerNode>("rewardPH");
            _updateCell_1rewardPH = _updateCell_1.FindById<ContainerNode>("rewardPH");
            _updateCell_2rewardPH = _updateCell_2.FindById<ContainerNode>("rewardPH");
            _updateCell_3rewardPH = _updateCell_3.FindById<ContainerNode>("rewardPH");
            _updateCell_4rewardPH = _updateCell_4.FindById<ContainerNode>("rewardPH");
            _updateCell_5rewardPH = _updateCell_5.FindById<ContainerNode>("rewardPH");
            _updateCell_6rewardPH = _updateCell_6.FindById<ContainerNode>("rewardPH");
            _updateCell_7rewardPH = _updateCell_7.FindById<ContainerNode>("rewardPH");
            _updateCell_8rewardPH = _updateCell_8.FindById<ContainerNode>("rewardPH");
            _updateCell_9rewardPH = _updateCell_9.FindById<ContainerNode>("rewardPH");
            _updateCell_10rewardPH = _updateCell_10.FindById<ContainerNode>("rewardPH");
            _updateCell_11rewardPH = _updateCell_11.FindById<ContainerNode>("rewardPH");
            _cell_8cellOuterWedgeReward = _cell_8.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_2cellOuterWedgeReward = _cell_2.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_10cellOuterWedgeReward = _cell_10.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_4cellOuterWedgeReward = _cell_4.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_3cellOuterWedgeReward = _cell_3.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_9cellOuterWedgeReward = _cell_9.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_11cellOuterWedgeReward = _cell_11.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_5cellOuterWedgeReward = _cell_5.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_0cellOuterWedgeReward = _cell_0.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_6cellOuterWedgeReward = _cell_6.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_1cellOuterWedgeReward = _cell_1.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_7cellOuterWedgeReward = _cell_7.FindById<ControlNode>("cellOuterWedgeReward");
            _cell_8flashCell = _cell_8.FindById<ControlNode>("flashCell");
            _cell_2flashCell = _cell_2.FindById<ControlNode>("flashCell");
            _cell_10flashCell = _cell_10.FindById<ControlNode>("flashCell");
            _cell_4flashCell = _cell_4.FindById<ControlNode>("flashCell");
            _cell_3flashCell = _cell_3.FindById<ControlNode>("flashCell");
            _cell_9flashCell = _cell_9.FindById<ControlNode>("flashCell");
            _cell_11flashCell = _cell_11.FindById<ControlNode>("flashCell");
            _cell_5flashCell = _cell_5.FindById<ControlNode>("flashCell");
            _cell_0flashCell = _cell_0.FindById<ControlNode>("flashCell");
            _cell_6flashCell = _cell_6.FindById<ControlNode>("flashCell");
            _cell_1flashCell = _cell_1.FindById<ControlNode>("flashCell");
            _cell_7flashCell = _cell_7.FindById<ControlNode>("flashCell");
            // Labels and placeholders are searched from each cell's cellOuterWedgeReward node, so
            // these two groups must follow the assignments at 2249 to 2260.
            _cell_8cellOuterWedgeRewardsellReward = _cell_8cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_2cellOuterWedgeRewardsellReward = _cell_2cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_10cellOuterWedgeRewardsellReward = _cell_10cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_4cellOuterWedgeRewardsellReward = _cell_4cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_3cellOuterWedgeRewardsellReward = _cell_3cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_9cellOuterWedgeRewardsellReward = _cell_9cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_11cellOuterWedgeRewardsellReward = _cell_11cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_5cellOuterWedgeRewardsellReward = _cell_5cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_0cellOuterWedgeRewardsellReward = _cell_0cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_6cellOuterWedgeRewardsellReward = _cell_6cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_1cellOuterWedgeRewardsellReward = _cell_1cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_7cellOuterWedgeRewardsellReward = _cell_7cellOuterWedgeReward.FindById<BitmapTextNode>("sellReward");
            _cell_8cellOuterWedgeRewardcellPlaceholder = _cell_8cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_2cellOuterWedgeRewardcellPlaceholder = _cell_2cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_10cellOuterWedgeRewardcellPlaceholder = _cell_10cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_4cellOuterWedgeRewardcellPlaceholder = _cell_4cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_3cellOuterWedgeRewardcellPlaceholder = _cell_3cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_9cellOuterWedgeRewardcellPlaceholder = _cell_9cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_11cellOuterWedgeRewardcellPlaceholder = _cell_11cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_5cellOuterWedgeRewardcellPlaceholder = _cell_5cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_0cellOuterWedgeRewardcellPlaceholder = _cell_0cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_6cellOuterWedgeRewardcellPlaceholder = _cell_6cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_1cellOuterWedgeRewardcellPlaceholder = _cell_1cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            _cell_7cellOuterWedgeRewardcellPlaceholder = _cell_7cellOuterWedgeReward.FindById<ContainerNode>("cellPlaceholder");
            // The base implementation runs after every field here is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// The caller owns the node it passes; it becomes a child of the screen root until
        /// DetachSoundNode removes that same instance.
        /// </summary>
        public void AttachSoundNode(AbstractNode bgSoundNode)
        {
            _wheelScreen.AddChild(bgSoundNode);
        }

        /// <summary>
        /// Must be given the same instance that was attached.
        /// </summary>
        public void DetachSoundNode(AbstractNode bgSoundNode)
        {
            _wheelScreen.RemoveChild(bgSoundNode);
        }
        
        /// <summary>
        /// Index-ordered views of the inner wheel's nodes, built once in InitializeSmallWheel.
        /// Position i in every array belongs to wedge i, which is the index that callers of
        /// SetupInnerReward, SetupInnerMultiplier, GetRootNode and GlowWinWadge pass.
        /// </summary>
        private BitmapTextNode[] _smallWheelSellRewardMultiplier;
        private WebImageCachedNode[] _smallWheelSellRewardImageNodes;
        private ControlNode[] _smallWheelSellRootNodes;
        private ContainerNode[] _smallWheelSellImagePlaceholders;
        private ControlNode[] _smallWheelWadges;
        private ControlNode[] _smallWheelWinWedgeGlow;

        /// <summary>
        /// Turns the scene fields into arrays ordered 0 to 7, gives each reward holder an image
        /// node, and then registers the inner-wheel event filters. It runs once, from the
        /// constructor.
        /// </summary>
        private void InitializeSmallWheel()
        {
            // Listed in numeric order, unlike the field declarations, so an array index equals the
            // wedge number. Swapping two entries would route one wedge's text to another wedge.
            _smallWheelSellRewardMultiplier = new BitmapTextNode[]
            {
                _smallWheeCellReward_0multiplierTxt,
                _smallWheelCellReward_1multiplierTxt,
                _smallWheelCellReward_2multiplierTxt,
                _smallWheelCellReward_3multiplierTxt,
                _smallWheelCellReward_4multiplierTxt,
                _smallWheelCellReward_5multiplierTxt,
                _smallWheelCellReward_6multiplierTxt,
                _smallWheelCellReward_7multiplierTxt,
            };
            _smallWheelSellRootNodes = new ControlNode[]
            {
                _smallWheeCellReward_0,
                _smallWheelCellReward_1,
                _smallWheelCellReward_2,
                _smallWheelCellReward_3,
                _smallWheelCellReward_4,
                _smallWheelCellReward_5,
                _smallWheelCellReward_6,
                _smallWheelCellReward_7,
            };

            _smallWheelSellImagePlaceholders = new ContainerNode[]
            {
                _smallWheeCellReward_0cellPlaceholder,
                _smallWheelCellReward_1cellPlaceholder,
                _smallWheelCellReward_2cellPlaceholder,
                _smallWheelCellReward_3cellPlaceholder,
                _smallWheelCellReward_4cellPlaceholder,
                _smallWheelCellReward_5cellPlaceholder,
                _smallWheelCellReward_6cellPlaceholder,
                _smallWheelCellReward_7cellPlaceholder,
            };

            // The literal 8 must equal the placeholder count, because the loop below indexes this
            // array up to _smallWheelSellImagePlaceholders.Length minus one.
            _smallWheelSellRewardImageNodes = new WebImageCachedNode[8];

            for (int i = 0; i < _smallWheelSellImagePlaceholders.Length; i++)
            {
                var placeholder = _smallWheelSellImagePlaceholders[i];

                // One fresh image node per holder, created with the shared loader. It is stored at
                // the same index so SetupInnerReward can reach it by wedge number.
                var webNode = new WebImageCachedNode(Game, _webImageLoader, true);
                placeholder.AddChild(webNode);
                _smallWheelSellRewardImageNodes[i] = webNode;
            }

            _smallWheelWadges = new ControlNode[]
            {
                _innerWadge_0,
                _innerWadge_1,
                _innerWadge_2,
                _innerWadge_3,
                _innerWadge_4,
                _innerWadge_5,
                _innerWadge_6,
                _innerWadge_7,
            };
            
            _smallWheelWinWedgeGlow = new ControlNode[]
            {
                _innerWinWedgeGlow_0,
                _innerWinWedgeGlow_1,
                _innerWinWedgeGlow_2,
                _innerWinWedgeGlow_3,
                _innerWinWedgeGlow_4,
                _innerWinWedgeGlow_5,
                _innerWinWedgeGlow_6,
                _innerWinWedgeGlow_7
            };
            // Despite its name, this method attaches filters to inner-wheel nodes only.
            InitializeEventFilersForOuterAnim();
        }

        /// <summary>
        /// Writes a multiplier label and switches that wedge to its text state. A null or empty
        /// string returns early and leaves the wedge's text and state as they were. For example,
        /// (2, "x3") sets the index-2 label to x3 and sends multiplierTxt to that wedge's root.
        /// </summary>
        public void SetupInnerMultiplier(int wedgeIndex, string wedgeMultiplier)
        {
            if (string.IsNullOrEmpty(wedgeMultiplier))
            {
                return;
            }
            
            // wedgeIndex must be 0 to 7. Any other value throws IndexOutOfRangeException here,
            // before any text or state changes.
            BitmapTextNode bitmapTextNode = _smallWheelSellRewardMultiplier[wedgeIndex];
            ControlNode rootNode = _smallWheelSellRootNodes[wedgeIndex];
            
            bitmapTextNode.TextRenderer.Text = wedgeMultiplier;
            // The text is set first, then the state changes, and the state event name matches the
            // per-wedge MultiplierTxt wrappers.
            rootNode.StateMachine.SendEvent(new ParamEvent<string>("multiplierTxt"));
        }

        /// <summary>
        /// true allows the inner wheel to spin and false blocks it, each by one state event on
        /// _smallWheel.
        /// </summary>
        public void SetInnerWheelActive(bool value)
        {
            if (value)
            {
                SmallWheel_EnableToSpin();
            }
            else
            {
                SmallWheel_DisableToSpin();
            }
        }

        /// <summary>
        /// Starts loading an image into a wedge and switches that wedge to its placeholder state.
        /// Null or empty URLs return early with nothing changed, and wedgeIndex must be 0 to 7.
        /// </summary>
        public void SetupInnerReward(int wedgeIndex, string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return;
            }

            // The value LoadAsync returns is not awaited, so the dynamicPlaceholder event on the
            // next line is sent without waiting for the load.
            _smallWheelSellRewardImageNodes[wedgeIndex].LoadAsync(imageUrl, nameof(WOSWheelView));
            _smallWheelSellRootNodes[wedgeIndex].StateMachine.SendEvent(new ParamEvent<string>("dynamicPlaceholder"));
        }

        /// <summary>
        /// ToArray hands back a new array, so a caller reordering it does not affect
        /// _smallWheelWadges. The node objects inside are the same instances.
        /// </summary>
        public ControlNode[] GetWedgesForAnimation()
        {
            return _smallWheelWadges.ToArray();
        }

        /// <summary>
        /// Returns the inner reward root at 0 to 7, the node that receives hide, dynamicPlaceholder
        /// and multiplierTxt.
        /// </summary>
        public ControlNode GetRootNode(int index)
        {
            return _smallWheelSellRootNodes[index];
        }

        /// <summary>
        /// The rewardPointPH container under the small wheel, returned as is.
        /// </summary>
        public ContainerNode GetCenterNode()
        {
            return _rewardPointPH;
        }

        /// <summary>
        /// The small wheel node itself, not the whole popup.
        /// </summary>
        public ControlNode GetRootViewNode()
        {
            return _smallWheel;
        }

        /// <summary>
        /// Registers four name filters: one on the additional-multiplier node that completes
        /// ShowStartAnimation's wait, and three on the inner rotate node that raise the inner-wheel
        /// events. Calling this again would add a second set of filters.
        /// </summary>
        private void InitializeEventFilersForOuterAnim()
        {
            // When startEventTransition is seen on _additionalMultiplier, OnStartEventTransition
            // runs and releases the pending completion source, if one exists.
            var EventTransitionFilter = new EventFilterByEventName("startEventTransition", OnStartEventTransition);
            _additionalMultiplier.EventFilters.Add(EventTransitionFilter);

            // The inner rotate node's FinishLoopAnim, EndStartAnim and EndStopAnim markers each
            // map to one private raiser below.
            var finishLoopInnerWheel = new EventFilterByEventName("FinishLoopAnim", OnFinishedLoopRoundInnerWheel);
            _innerWheelRotate.EventFilters.Add(finishLoopInnerWheel);

            var endStartAnimationInnerWheel =
                new EventFilterByEventName("EndStartAnim", OnEndStartAnimationInnerWheel);
            _innerWheelRotate.EventFilters.Add(endStartAnimationInnerWheel);

            var endStopAnimationInnerWheel = new EventFilterByEventName("EndStopAnim", OnEndStopAnimationInnerWheel);
            _innerWheelRotate.EventFilters.Add(endStopAnimationInnerWheel);
        }

        /// <summary>
        /// Pending wait for the additional-multiplier marker. It is non-null only between
        /// ShowStartAnimation creating it and OnStartEventTransition completing it.
        /// </summary>
        private TaskCompletionSource<Unit> AdditionalMultiplierAnimCompletionSource;

        /// <summary>
        /// Plays the inner-wheel intro as a chain of steps. It waits for the glow, returns early if
        /// cancelled, starts the multiplier animation with a vibration, waits for that animation's
        /// marker, and then fires the scale, star and dimming animations without waiting for them.
        /// </summary>
        public async Task<Unit> ShowStartAnimation(CancellationToken cancellationToken)
        {
            // The token reaches only this first wait and the check after it; the later wait on the
            // completion source does not observe it.
            await _glowSSEnabled.PostStateMachineEventAsync("playGlowAnim", cancellationToken);
            if (cancellationToken.IsCancellationRequested)
                return Unit.Nothing;

            // The completion source is created before the animation is posted, so a marker raised
            // as soon as the event is posted still finds something to complete.
            AdditionalMultiplierAnimCompletionSource = new TaskCompletionSource<Unit>();
            AdditionalMultiplier_PlayAdditionalMultiplierAnim();
            Game.Platform.VibrationDevice.Vibrate(VibrateType.Default);
            // Ends only when OnStartEventTransition sees startEventTransition from
            // _additionalMultiplier. Cancelling the token does not end this wait.
            await AdditionalMultiplierAnimCompletionSource.Task;

            // After the marker, the scale animation, the star-hit state and the dimming of all
            // eight wedges are sent back to back, and the method returns without waiting for them.
            PlayScaleAnimation();
            SuperStarObject_SsWOStarHitStar();
            for (var i = 0; i < _smallWheelWadges.Length; i++)
            {
                _smallWheelWadges[i].StateMachine.SendEvent(new ParamEvent<string>("statusDimmedAnim"));
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// The three super-star methods below each delegate to one wrapper: fade out, hit, and
        /// star-hit. StarHitStar sends the same event that ShowStartAnimation sends.
        /// </summary>
        public void FadeOutSuperStar()
        {
            SuperStarObject_SSFadeOut();
        }

        public void HitSuperStar()
        {
            SuperStarObject_SsWOStarHit();
        }

        public void StarHitStar()
        {
            SuperStarObject_SsWOStarHitStar();
        }

        /// <summary>
        /// Scales the wheel container and the rewards container together so the two stay in step.
        /// </summary>
        public void PlayScaleAnimation()
        {
            SmallWheelContainer_ScaleAnimation();
            InnerWheelCellSRewardsCon_ScaleAnim();
        }

        /// <summary>
        /// winningWadge must be 0 to 7, and indexing happens before the event is posted. The
        /// returned task comes from the async post, so a caller can wait for the glow or cancel it.
        /// </summary>
        public Task GlowWinWadge(int winningWadge, CancellationToken cancellationToken)
        {
            return _smallWheelWinWedgeGlow[winningWadge].PostStateMachineEventAsync("winMode", cancellationToken);
        }

        /// <summary>
        /// A marker arriving while no wait is pending is ignored. Clearing the field after
        /// SetResult prevents a second marker from calling SetResult again on a completed source,
        /// which would throw InvalidOperationException.
        /// </summary>
        private void OnStartEventTransition()
        {
            if (AdditionalMultiplierAnimCompletionSource != null)
            {
                AdditionalMultiplierAnimCompletionSource.SetResult(Unit.Nothing);
                AdditionalMultiplierAnimCompletionSource = null;
            }
        }

        /// <summary>
        /// Begins the inner rotation; EndStartAnim on the rotate node later raises
        /// OnEndInnerWheelStartAnimation.
        /// </summary>
        public void StartInnerWheelSpinAnimation()
        {
            InnerWheelRotate_Start();
        }

        /// <summary>
        /// Starts the inner loop; each FinishLoopAnim raises OnFinishInnerWheelLoopAnimation.
        /// </summary>
        public void StartInnerWheelLoopAnimation()
        {
            InnerWheelRotate_Loop();
        }

        /// <summary>
        /// Builds the stop event from the winning index, so 0 to 7 have matching wrappers, while 8
        /// would produce stop_8, which has none. When the stop animation ends, EndStopAnim raises
        /// OnInnerWheelStopAnimationEnd.
        /// </summary>
        public void StartStopInnerWheel(int winningWage)
        {
            var stopEvent = $"stop_{winningWage}";

            // Sent through StateMachine.SendEvent with a ParamEvent rather than through the
            // PostStateMachineEvent wrappers.
            _innerWheelRotate.StateMachine.SendEvent(new ParamEvent<string>(stopEvent));
        }

        /// <summary>
        /// No default handler is attached to these three, so the raisers below use ?.Invoke, and
        /// nothing happens when no one subscribes.
        /// </summary>
        public event Action OnEndInnerWheelStartAnimation;
        public event Action OnFinishInnerWheelLoopAnimation;
        public event Action OnInnerWheelStopAnimationEnd;

        private void OnFinishedLoopRoundInnerWheel()
        {
            OnFinishInnerWheelLoopAnimation?.Invoke();
        }

        private void OnEndStartAnimationInnerWheel()
        {
            OnEndInnerWheelStartAnimation?.Invoke();
        }

        private void OnEndStopAnimationInnerWheel()
        {
            OnInnerWheelStopAnimationEnd?.Invoke();
        }

        /// <summary>
        /// Index-ordered views of the outer wheel's twelve cells, filled by InitializeBigWheel.
        /// Position i in each array is cell i, the index taken by SetupOuterReward,
        /// SetupOuterRewardText, SetupWedgeBg and the update-cell methods.
        /// </summary>
        private BitmapTextNode[] _bigWheelSellRewardText;
        private WebImageCachedNode[] _bigWheelSellRewardImageNodes;
        private ContainerNode[] _bigWheelSellImagePlaceholders;
        private ControlNode[] _bigWheelSell;
        private ControlNode[] _bigWheelWhiteSell;
        private ControlNode[] _bigWheelWadgeTransitionAnimNode;
        private ControlNode[] _bigWheelCells;
        private ControlNode[] _updateCells;
        /// <summary>
        /// Written by SetSkin and read by Win to pick the shimmer. Before any SetSkin call it holds
        /// the enum's default value.
        /// </summary>
        private OuterWheelType _skin;

        /// <summary>
        /// Builds the outer-wheel arrays in order 0 to 11, gives every reward holder and
        /// update-cell holder its own image node, and then registers the transition filters. Like
        /// the small-wheel setup, it runs once from the constructor.
        /// </summary>
        private void InitializeBigWheel()
        {
            _bigWheelSellRewardText = new BitmapTextNode[]
            {
                _cell_0cellOuterWedgeRewardsellReward,
                _cell_1cellOuterWedgeRewardsellReward,
                _cell_2cellOuterWedgeRewardsellReward,
                _cell_3cellOuterWedgeRewardsellReward,
                _cell_4cellOuterWedgeRewardsellReward,
                _cell_5cellOuterWedgeRewardsellReward,
                _cell_6cellOuterWedgeRewardsellReward,
                _cell_7cellOuterWedgeRewardsellReward,
                _cell_8cellOuterWedgeRewardsellReward,
                _cell_9cellOuterWedgeRewardsellReward,
                _cell_10cellOuterWedgeRewardsellReward,
                _cell_11cellOuterWedgeRewardsellReward,
            };

            _bigWheelSellImagePlaceholders = new ContainerNode[]
            {
                _cell_0cellOuterWedgeRewardcellPlaceholder,
                _cell_1cellOuterWedgeRewardcellPlaceholder,
                _cell_2cellOuterWedgeRewardcellPlaceholder,
                _cell_3cellOuterWedgeRewardcellPlaceholder,
                _cell_4cellOuterWedgeRewardcellPlaceholder,
                _cell_5cellOuterWedgeRewardcellPlaceholder,
                _cell_6cellOuterWedgeRewardcellPlaceholder,
                _cell_7cellOuterWedgeRewardcellPlaceholder,
                _cell_8cellOuterWedgeRewardcellPlaceholder,
                _cell_9cellOuterWedgeRewardcellPlaceholder,
                _cell_10cellOuterWedgeRewardcellPlaceholder,
                _cell_11cellOuterWedgeRewardcellPlaceholder,
            };

            // The length 12 must match the placeholder list, since the loop below writes to this
            // array by the same index.
            _bigWheelSellRewardImageNodes = new WebImageCachedNode[12];

            for (var i = 0; i < _bigWheelSellImagePlaceholders.Length; i++)
            {
                var placeholder = _bigWheelSellImagePlaceholders[i];

                var webNode = new WebImageCachedNode(Game, _webImageLoader, true);
                placeholder.AddChild(webNode);
                _bigWheelSellRewardImageNodes[i] = webNode;
            }

            _bigWheelWhiteSell = new ControlNode[]
            {
                _whiteCell_0,
                _whiteCell_1,
                _whiteCell_2,
                _whiteCell_3,
                _whiteCell_4,
                _whiteCell_5,
                _whiteCell_6,
                _whiteCell_7,
                _whiteCell_8,
                _whiteCell_9,
                _whiteCell_10,
                _whiteCell_11,
            };

            _bigWheelSell = new ControlNode[]
            {
                _cell_0cellOuterWedgeReward,
                _cell_1cellOuterWedgeReward,
                _cell_2cellOuterWedgeReward,
                _cell_3cellOuterWedgeReward,
                _cell_4cellOuterWedgeReward,
                _cell_5cellOuterWedgeReward,
                _cell_6cellOuterWedgeReward,
                _cell_7cellOuterWedgeReward,
                _cell_8cellOuterWedgeReward,
                _cell_9cellOuterWedgeReward,
                _cell_10cellOuterWedgeReward,
                _cell_11cellOuterWedgeReward,
            };

            // Per-cell transition nodes collected in index order.
            _bigWheelWadgeTransitionAnimNode = new ControlNode[]
            {
                _eventPrizeTransitionAnim_0,
                _eventPrizeTransitionAnim_1,
                _eventPrizeTransitionAnim_2,
                _eventPrizeTransitionAnim_3,
                _eventPrizeTransitionAnim_4,
                _eventPrizeTransitionAnim_5,
                _eventPrizeTransitionAnim_6,
                _eventPrizeTransitionAnim_7,
                _eventPrizeTransitionAnim_8,
                _eventPrizeTransitionAnim_9,
                _eventPrizeTransitionAnim_10,
                _eventPrizeTransitionAnim_11,
            };

            _bigWheelCells = new ControlNode[]
            {
                _cell_0,
                _cell_1,
                _cell_2,
                _cell_3,
                _cell_4,
                _cell_5,
                _cell_6,
                _cell_7,
                _cell_8,
                _cell_9,
                _cell_10,
                _cell_11,
            };

            // Created here although the field is declared further down; it must exist before the
            // loop at 2709 fills it.
            _updateCellsImages = new WebImageCachedNode[12];
            _updateCells = new ControlNode[]
            {
                _updateCell_0,
                _updateCell_1,
                _updateCell_2,
                _updateCell_3,
                _updateCell_4,
                _updateCell_5,
                _updateCell_6,
                _updateCell_7,
                _updateCell_8,
                _updateCell_9,
                _updateCell_10,
                _updateCell_11,
            };

            // A local array despite its field-style name. Only the image nodes created from it are
            // kept, in _updateCellsImages.
            var _updateCellsRewards = new ContainerNode[]
            {
                _updateCell_0rewardPH,
                _updateCell_1rewardPH,
                _updateCell_2rewardPH,
                _updateCell_3rewardPH,
                _updateCell_4rewardPH,
                _updateCell_5rewardPH,
                _updateCell_6rewardPH,
                _updateCell_7rewardPH,
                _updateCell_8rewardPH,
                _updateCell_9rewardPH,
                _updateCell_10rewardPH,
                _updateCell_11rewardPH
            };
            for (var i = 0; i < _updateCellsRewards.Length; i++)
            {
                var placeholder = _updateCellsRewards[i];

                var webNode = new WebImageCachedNode(Game, _webImageLoader, true);
                placeholder.AddChild(webNode);
                _updateCellsImages[i] = webNode;
            }

            // The filters reference _bigWheelCells and _updateCells, so this call must follow the
            // array assignments above.
            InitializeTransition();
        }

        /// <summary>
        /// Connects scene markers to this view's events: newValueStatus on the cell container and
        /// refreshValueStatus on any outer cell both raise TransitionAnimationHide, arrowHit
        /// switches the arrow to hit, and newValueStatus on an update cell raises
        /// OnWadgeShouldBeRefreshed with that cell's index.
        /// </summary>
        private void InitializeTransition()
        {
            var EventEndAnimationFilter = new EventFilterByEventName("newValueStatus", OnTransitionAnimationHide);
            _cellContainer.EventFilters.Add(EventEndAnimationFilter);
            var EventArrowHitFilter = new EventFilterByEventName("arrowHit", OnArrowHit);
            _wheelMoveAnimation.EventFilters.Add(EventArrowHitFilter);

            // A single filter instance is added to all twelve cells, so any cell's refresh marker
            // raises TransitionAnimationHide without saying which cell sent it.
            var EventRefreshFilter = new EventFilterByEventName("refreshValueStatus", OnTransitionAnimationHide);
            foreach (var bigWheelCell in _bigWheelCells)
            {
                bigWheelCell.EventFilters.Add(EventRefreshFilter);
            }

            for (var i = 0; i < _updateCells.Length; i++)
            {
                // The copy is needed because a for-loop variable is one variable shared across
                // iterations. Without tmpI, every lambda would read i after the loop ends, 12,
                // instead of its own 0 to 11.
                var tmpI = i;
                var eventWadgeRefreshFilter =
                    new EventFilterByEventName("newValueStatus", () => { OnWadgeShouldBeRefreshed(tmpI); });
                _updateCells[i].EventFilters.Add(eventWadgeRefreshFilter);
            }
        }

        /// <summary>
        /// Runs when _wheelMoveAnimation emits arrowHit; ArrowStatus_Default is the wrapper that
        /// returns the arrow to normal.
        /// </summary>
        private void OnArrowHit()
        {
            ArrowStatus_Hit();
        }

        /// <summary>
        /// Stores the skin for Win and switches wheel, base and arrow to the matching look in one
        /// call. Any value other than Silver or Golden gets the default trio.
        /// </summary>
        public void SetSkin(OuterWheelType value)
        {
            _skin = value;
            switch (value)
            {
                case OuterWheelType.Silver:
                    BigWheel_Silver();
                    BaseType_BaseSilver();
                    ArrowType_ArrowSilver();
                    break;
                case OuterWheelType.Golden:
                    BigWheel_Golden();
                    BaseType_BaseGolden();
                    ArrowType_ArrowGolden();
                    break;
                default:
                    BigWheel_Default();
                    BaseType_BaseDefault();
                    ArrowType_ArrowDefault();
                    break;
            }
        }

        /// <summary>
        /// Loads an outer cell's image and switches its reward node to cards. A null or empty URL
        /// returns with nothing changed, and wedgeIndex must be 0 to 11.
        /// </summary>
        public void SetupOuterReward(int wedgeIndex, string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return;
            }
            
            _bigWheelSellRewardImageNodes[wedgeIndex].LoadAsync(imageUrl, nameof(WOSWheelView));
            // As in SetupInnerReward, the load is not awaited before the state event is sent.
            _bigWheelSell[wedgeIndex].StateMachine.SendEvent(new ParamEvent<string>("cards"));
        }

        /// <summary>
        /// Has no empty check: null or empty is written to the label as given, and only an index
        /// outside 0 to 11 throws.
        /// </summary>
        public void SetupOuterRewardText(int wedgeIndex, string value)
        {
            _bigWheelSellRewardText[wedgeIndex].TextRenderer.Text = value;
        }

        /// <summary>
        /// true sends ShowSell and false sends hideSell to the white background of cell wedgeIndex,
        /// with the same casing as the WhiteCell wrappers.
        /// </summary>
        public void SetupWedgeBg(int wedgeIndex, bool value)
        {
            var node = _bigWheelWhiteSell[wedgeIndex];

            if (value)
            {
                node.StateMachine.SendEvent(new ParamEvent<string>("ShowSell"));
            }
            else
            {
                node.StateMachine.SendEvent(new ParamEvent<string>("hideSell"));
            }
        }

        /// <summary>
        /// The post is started before the vibration so the two begin together, and the method
        /// returns only after the transition's async post completes.
        /// </summary>
        public async Task<Unit> TransitionAnimation()
        {
            var task = _eventPrizeTransitionAnim.PostStateMachineEventAsync("playTransitionAnim");
            Game.Platform.VibrationDevice.Vibrate(VibrateType.Default);
            await task;
            return Unit.Nothing;
        }

        /// <summary>
        /// One image node per update cell, indexed 0 to 11 and filled by InitializeBigWheel.
        /// </summary>
        private WebImageCachedNode[] _updateCellsImages;

        /// <summary>
        /// Starts loading the same assetKey into each listed update cell and returns an already
        /// completed task without waiting for any load. An empty array does nothing, and a repeated
        /// index starts its load twice.
        /// </summary>
        public Task<Unit> SetupImagesForUpdating(int[] wedges, string assetKey)
        {
            foreach (var wedge in wedges)
            {
                _updateCellsImages[wedge].LoadAsync(assetKey, nameof(WOSWheelView));
            }
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Starts playAnim on each listed update cell 200 ms apart, vibrates once after the last
        /// delay, and then waits for every started animation. With three wedges the posts start at
        /// about 0, 200 and 400 ms and the vibration comes after about 600 ms. An empty array
        /// vibrates at once and returns.
        /// </summary>
        public async Task<Unit> TransitionAnimation(int[] wedges)
        {
            var tasksAnimation = new List<Task>();
            foreach (var wedge in wedges)
            {
                var task = _updateCells[wedge].PostStateMachineEventAsync("playAnim");
                tasksAnimation.Add(task);
                // The delay also follows the last wedge, so the vibration waits one extra 200 ms
                // step after the final post starts.
                await Task.Delay(200);
            }

            // Task.WhenAll completes when all collected posts finish; if one of them faults, the
            // exception surfaces here.
            Game.Platform.VibrationDevice.Vibrate(VibrateType.Default);
            await Task.WhenAll(tasksAnimation);
            return Unit.Nothing;
        }

        private void OnTransitionAnimationHide()
        {
            TransitionAnimationHide();
        }

        /// <summary>
        /// Loop and Start each send one phase to _wheelMoveAnimation. InitOuterWheelAnimation must
        /// have run for the matching end events to be raised.
        /// </summary>
        public void Loop()
        {
            WheelMoveAnimation_LoopWheel();
        }

        public void Start()
        {
            WheelMoveAnimation_StartWheel();
        }

        /// <summary>
        /// position 0 to 11 matches a StopWheelCell wrapper. The async post is not awaited, so the
        /// method returns at once, and completion is signalled only through EndStopAnimation.
        /// </summary>
        public void Stop(int position)
        {
            var step = $"stopWheel_cell_{position}";
            _wheelMoveAnimation.PostStateMachineEventAsync(step);
        }

        /// <summary>
        /// Outer-wheel end events are wired only when this is called, not in the constructor. Each
        /// call adds another set of filters to _wheelMoveAnimation.
        /// </summary>
        public void InitOuterWheelAnimation()
        {
            InitEvents();
        }
        
        /// <summary>
        /// Adds three name filters to the same node that already carries the arrowHit filter from
        /// InitializeTransition: finishLoop raises FinishedLoopRound, EndStartAnimation raises
        /// EndStartAnimation, and EndStopAnimation raises EndStopAnimation.
        /// </summary>
        private void InitEvents()
        {
            var EventEndAnimationFilter =
                new EventFilterByEventName("finishLoop", OnFinishedLoopRound);
            _wheelMoveAnimation.EventFilters.Add(EventEndAnimationFilter);

            var EventEndStartAnimationFilter =
                new EventFilterByEventName("EndStartAnimation", OnEndStartAnimation);
            _wheelMoveAnimation.EventFilters.Add(EventEndStartAnimationFilter);

            var EventEndStopAnimationFilter =
                new EventFilterByEventName("EndStopAnimation", OnEndStopAnimation);
            _wheelMoveAnimation.EventFilters.Add(EventEndStopAnimationFilter);
        }

        /// <summary>
        /// The three raisers below invoke their events directly, which works because each event
        /// starts with an empty handler.
        /// </summary>
        private void OnFinishedLoopRound()
        {
            FinishedLoopRound();
        }

        private void OnEndStartAnimation()
        {
            EndStartAnimation();
        }

        private void OnEndStopAnimation()
        {
            EndStopAnimation();
        }
    
        /// <summary>
        /// Plays the shimmer that matches the skin stored by SetSkin and waits for it under the
        /// caller's token. Silver gives silverWin and Golden gives goldenWin.
        /// </summary>
        public async Task<Unit> Win(CancellationToken cancellationToken)
        {
            switch (_skin)
            {
                case OuterWheelType.Silver:
                    await _winShimmer.PostStateMachineEventAsync("silverWin", cancellationToken);
                    break;
                case OuterWheelType.Golden:
                    await _winShimmer.PostStateMachineEventAsync("goldenWin", cancellationToken);
                    break;
                // Every other skin value, including the default left when SetSkin was never
                // called, plays greenWin.
                default:
                    await _winShimmer.PostStateMachineEventAsync("greenWin", cancellationToken);
                    break;
            }

            return Unit.Nothing;
        }
    }
}
