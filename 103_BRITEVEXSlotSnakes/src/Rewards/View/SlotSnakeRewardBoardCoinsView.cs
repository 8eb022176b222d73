/*
 * Drives the final board-reward popup. InitializeComponents looks up each named node under the
 * boardReward root and stores it in a field. Every other method either hands one of those nodes
 * out or posts a fixed event name to one node's state machine. ShowMain and ResetMain send the
 * shared show and reset calls to boardReward, while OkBtn, Main, FillerAnimation and Txt_coins let
 * a caller fill in the amount and react to the collect button.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;

namespace BRITEVEX.SlotSnakes.Rewards.View
{
    /// <summary>
    /// The attribute takes the Resource constant, so pointing the view at another asset only needs
    /// Resource edited.
    /// </summary>
    [SceneResource(Resource, ScreenConstructor.Fivebytwo, ContentSystem.Scenes.SceneVersion.v16_10_a)]
    public class SlotSnakeRewardBoardCoinsView : PopupV3<Unit>, ISlotSnakeRewardCoinsView
    {
        private const string Resource = "SlotSnakesModule/game_0/rewards/boardFinalReward.object";

        /// <summary>
        /// It starts with a no-op handler that stays in the invocation list, so Disposing() can be
        /// raised without a null check even when nobody has subscribed.
        /// </summary>
        public event System.Action Disposing = () => { };

        /// <summary>
        /// Only InitializeComponents fills these fields. Before it runs, the accessors below return
        /// null and the state-machine methods throw NullReferenceException.
        /// </summary>
        public ControlNode _boardReward;
        public ControlNode _buttonRewardsPopup;
        public ControlNode _ribbon;
        public BitmapTextNode _txt_forCompleting;
        public BitmapTextNode _txt_coins;
        public BitmapTextNode _txt_youWin;
        public RenderTargetNode _atop_3;
        public RenderTargetNode _rT_coin;
        public ControlNode _sound_FinalReward;
        public ControlNode _sound_MysteryMultiplierEnd;
        public ControlNode _sound_btnCollect;
        public ControlNode _fillerAnimation;
        public ButtonNode _btnCollect;
        public ControlNode _render;
        public BitmapTextNode _txtCollect;

        public SlotSnakeRewardBoardCoinsView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        { }

        public ButtonNode OkBtn
        {
            get { return _btnCollect; }
        }

        public ContainerNode Main
        {
            get { return _boardReward; }
        }

        public ContainerNode FillerAnimation
        {
            get { return _fillerAnimation; }
        }

        /// <summary>
        /// Forwards to BoardReward_Show, so a caller using the shared show and reset calls need not
        /// know that the root here is boardReward.
        /// </summary>
        public void ShowMain()
        {
            BoardReward_Show();
        }

        public void ResetMain()
        {
            BoardReward_Default();
        }

        public BitmapTextNode Txt_coins
        {
            get { return _txt_coins; }
        }

        /// <summary>
        /// Handlers run only on an explicit dispose (disposing true) and before the base class's
        /// own Dispose runs.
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
        /// Each method below posts one fixed event name to one node's state machine. The same name
        /// can go to several nodes: "default" reaches boardReward, ribbon, render and all three
        /// sound nodes. Nothing here checks the strings against the scene.
        /// </summary>
        public void BoardReward_Default()
        {
            _boardReward.PostStateMachineEvent("default");
        }
        public void BoardReward_Show()
        {
            _boardReward.PostStateMachineEvent("show");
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
        public void Render_Default()
        {
            _render.PostStateMachineEvent("default");
        }
        public void Render_Show()
        {
            _render.PostStateMachineEvent("show");
        }
        /// <summary>
        /// The sound nodes are driven like the visuals: "play" and "default" are plain
        /// state-machine events, and nothing in this class starts audio directly.
        /// </summary>
        public void Sound_FinalReward_Default()
        {
            _sound_FinalReward.PostStateMachineEvent("default");
        }
        public void Sound_FinalReward_Play()
        {
            _sound_FinalReward.PostStateMachineEvent("play");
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
        /// Lookups go from the top down. boardReward comes from _sceneObject and most nodes from
        /// boardReward. fillerAnimation and btnCollect come from buttonRewardsPopup, render from
        /// RT_coin and txtCollect from btnCollect, so each parent's line must stay above the
        /// lookups that search inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _boardReward = _sceneObject.FindById<ControlNode>("boardReward");
            _buttonRewardsPopup = _boardReward.FindById<ControlNode>("buttonRewardsPopup");
            _ribbon = _boardReward.FindById<ControlNode>("ribbon");
            _txt_forCompleting = _boardReward.FindById<BitmapTextNode>("txt_forCompleting");
            _txt_coins = _boardReward.FindById<BitmapTextNode>("txt_coins");
            _txt_youWin = _boardReward.FindById<BitmapTextNode>("txt_youWin");
            _atop_3 = _boardReward.FindById<RenderTargetNode>("atop_3");
            _rT_coin = _boardReward.FindById<RenderTargetNode>("RT_coin");
            _sound_FinalReward = _boardReward.FindById<ControlNode>("sound_FinalReward");
            _sound_MysteryMultiplierEnd = _boardReward.FindById<ControlNode>("sound_MysteryMultiplierEnd");
            _sound_btnCollect = _boardReward.FindById<ControlNode>("sound_btnCollect");
            _fillerAnimation = _buttonRewardsPopup.FindById<ControlNode>("fillerAnimation");
            _btnCollect = _buttonRewardsPopup.FindById<ButtonNode>("btnCollect");
            _render = _rT_coin.FindById<ControlNode>("render");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");

            // The base call comes last, after every field is assigned, so the base step already
            // sees the nodes.
            base.InitializeComponents();
        }
    }
}
