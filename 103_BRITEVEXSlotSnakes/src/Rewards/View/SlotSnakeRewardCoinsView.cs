/*
 * Drives the coins popup whose scene is rooted at the mysteryBox node. InitializeComponents
 * resolves the named child nodes into fields, and the other methods either return one of them or
 * send a fixed event name to one node's state machine. It has the same OkBtn, Main,
 * FillerAnimation, Txt_coins, ShowMain, ResetMain and Disposing members as
 * SlotSnakeRewardBoardCoinsView, so a caller can drive either popup the same way. Here Main is
 * mysteryBox, and ShowMain and ResetMain post "show" and "default" to it. Unlike the board view,
 * it also holds txt_coin, txt_everyBody, atop_1 and a sound_MysteryMultiplier node, and it has no
 * sound_FinalReward node.
 */
using System;
using Monosyne;
using Monosyne.Content;
using SF.Common.UI;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;

namespace BRITEVEX.SlotSnakes.Rewards.View
{
    /// <summary>
    /// Binds the class to the coins.object path held in Resource. The board variant uses a separate
    /// path, so each view loads its own scene.
    /// </summary>
    [SceneResource(Resource, ScreenConstructor.Fivebytwo, ContentSystem.Scenes.SceneVersion.v16_10_a)]
    public class SlotSnakeRewardCoinsView : PopupV3<Unit>, ISlotSnakeRewardCoinsView
    {
        private const string Resource = "SlotSnakesModule/game_0/rewards/coins.object";

        /// <summary>
        /// It is initialized with an empty lambda that stays in the invocation list, so the Dispose
        /// override can raise it unconditionally.
        /// </summary>
        public event System.Action Disposing = () => { };

        /// <summary>
        /// Root for all other lookups, and the node that Main returns and that ShowMain and
        /// ResetMain drive. Like every field here, it is null until InitializeComponents runs.
        /// </summary>
        public ControlNode _mysteryBox;

        public ControlNode _ribbon;
        public ControlNode _buttonRewardsPopup;
        public RenderTargetNode _atop_1;
        public BitmapTextNode _txt_coin;
        public BitmapTextNode _txt_coins;
        public BitmapTextNode _txt_everyBody;
        public RenderTargetNode _atop_3;
        public RenderTargetNode _rT_coin;
        public ControlNode _sound_MysteryMultiplier;
        public ControlNode _sound_MysteryMultiplierEnd;
        public ControlNode _sound_btnCollect;
        public ControlNode _fillerAnimation;
        public ButtonNode _btnCollect;
        public ControlNode _render;
        public BitmapTextNode _txtCollect;

        public SlotSnakeRewardCoinsView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) { }

        public ButtonNode OkBtn
        {
            get { return _btnCollect; }
        }

        public ContainerNode Main
        {
            get { return _mysteryBox; }
        }

        public ContainerNode FillerAnimation
        {
            get { return _fillerAnimation; }
        }

        /// <summary>
        /// Returns the txt_coins node, not txt_coin. The two are separate text nodes in this scene,
        /// and only txt_coins is exposed.
        /// </summary>
        public BitmapTextNode Txt_coins
        {
            get { return _txt_coins; }
        }

        public void ShowMain()
        {
            MysteryBox_Show();
        }

        public void ResetMain()
        {
            MysteryBox_Default();
        }

        /// <summary>
        /// As in the board view, handlers run only when disposing is true, and they run before
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// From here on, each method is a one-line wrapper that pairs a node with an event name,
        /// such as ribbon with "ribbon_start_long_repeat". The strings must match the state
        /// machines in coins.object exactly, since nothing here checks them.
        /// </summary>
        public void MysteryBox_Default()
        {
            _mysteryBox.PostStateMachineEvent("default");
        }
        public void MysteryBox_Show()
        {
            _mysteryBox.PostStateMachineEvent("show");
        }
        public void Ribbon_Default()
        {
            _ribbon.PostStateMachineEvent("default");
        }
        public void Ribbon_RibbonStart()
        {
            _ribbon.PostStateMachineEvent("ribbon_start");
        }
        public void Ribbon_RibbonStartLong()
        {
            _ribbon.PostStateMachineEvent("ribbon_start_long");
        }
        public void Ribbon_RibbonTransition()
        {
            _ribbon.PostStateMachineEvent("ribbon_transition");
        }
        public void Ribbon_RibbonStartRepeat()
        {
            _ribbon.PostStateMachineEvent("ribbon_start_repeat");
        }
        public void Ribbon_RibbonStartLongRepeat()
        {
            _ribbon.PostStateMachineEvent("ribbon_start_long_repeat");
        }
        public void Ribbon_RibbonTransitionRepeat()
        {
            _ribbon.PostStateMachineEvent("ribbon_transition_repeat");
        }
        public void ButtonRewardsPopup_ButtonShow()
        {
            _buttonRewardsPopup.PostStateMachineEvent("buttonShow");
        }
        public void ButtonRewardsPopup_ButtonShow1()
        {
            _buttonRewardsPopup.PostStateMachineEvent("buttonShow1");
        }
        public void ButtonRewardsPopup_ButtonIdle()
        {
            _buttonRewardsPopup.PostStateMachineEvent("buttonIdle");
        }
        public void ButtonRewardsPopup_ButtonHide()
        {
            _buttonRewardsPopup.PostStateMachineEvent("buttonHide");
        }
        public void ButtonRewardsPopup_ButtonEmpty()
        {
            _buttonRewardsPopup.PostStateMachineEvent("buttonEmpty");
        }
        public void FillerAnimation_FillerEmpty()
        {
            _fillerAnimation.PostStateMachineEvent("fillerEmpty");
        }
        public void FillerAnimation_FillerAction()
        {
            _fillerAnimation.PostStateMachineEvent("fillerAction");
        }
        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }
        public void Render_Default()
        {
            _render.PostStateMachineEvent("default");
        }
        public void Render_Show()
        {
            _render.PostStateMachineEvent("show");
        }
        /// <summary>
        /// sound_MysteryMultiplier exists only in this view, where the board view has
        /// sound_FinalReward. These two methods therefore sit outside the members the two views
        /// share.
        /// </summary>
        public void Sound_MysteryMultiplier_Default()
        {
            _sound_MysteryMultiplier.PostStateMachineEvent("default");
        }
        public void Sound_MysteryMultiplier_Play()
        {
            _sound_MysteryMultiplier.PostStateMachineEvent("play");
        }
        public void Sound_MysteryMultiplierEnd_Default()
        {
            _sound_MysteryMultiplierEnd.PostStateMachineEvent("default");
        }
        public void Sound_MysteryMultiplierEnd_Play()
        {
            _sound_MysteryMultiplierEnd.PostStateMachineEvent("play");
        }
        public void Sound_btnCollect_Default()
        {
            _sound_btnCollect.PostStateMachineEvent("default");
        }
        public void Sound_btnCollect_Play()
        {
            _sound_btnCollect.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Each parent must be found before its children. mysteryBox comes first,
        /// buttonRewardsPopup before fillerAnimation and btnCollect, RT_coin before render, and
        /// btnCollect before txtCollect.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mysteryBox = _sceneObject.FindById<ControlNode>("mysteryBox");
            _ribbon = _mysteryBox.FindById<ControlNode>("ribbon");
            _buttonRewardsPopup = _mysteryBox.FindById<ControlNode>("buttonRewardsPopup");
            _atop_1 = _mysteryBox.FindById<RenderTargetNode>("atop_1");
            _txt_coin = _mysteryBox.FindById<BitmapTextNode>("txt_coin");
            _txt_coins = _mysteryBox.FindById<BitmapTextNode>("txt_coins");
            _txt_everyBody = _mysteryBox.FindById<BitmapTextNode>("txt_everyBody");
            _atop_3 = _mysteryBox.FindById<RenderTargetNode>("atop_3");
            _rT_coin = _mysteryBox.FindById<RenderTargetNode>("RT_coin");
            _sound_MysteryMultiplier = _mysteryBox.FindById<ControlNode>("sound_MysteryMultiplier");
            _sound_MysteryMultiplierEnd = _mysteryBox.FindById<ControlNode>("sound_MysteryMultiplierEnd");
            _sound_btnCollect = _mysteryBox.FindById<ControlNode>("sound_btnCollect");
            _fillerAnimation = _buttonRewardsPopup.FindById<ControlNode>("fillerAnimation");
            _btnCollect = _buttonRewardsPopup.FindById<ButtonNode>("btnCollect");
            _render = _rT_coin.FindById<ControlNode>("render");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");

            // Called after all fields are assigned, so the base step runs with the nodes in place.
            base.InitializeComponents();
        }
    }
}
