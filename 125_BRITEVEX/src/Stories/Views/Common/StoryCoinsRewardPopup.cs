/*
 * Plays a coin reward popup that counts the shown amount up from zero and then closes itself.
 * SetWinAmount must be called before OnShow, which plays the show state and then the counter's
 * "anim" state. During "anim", an Animator moves the text from 0 to the amount over that state's
 * enter-action duration. After the win and hide states, the popup closes with Unit.Nothing. If the
 * root node is not a ControlNode, the popup closes at once.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI;

namespace BRITEVEX.Stories.Views.Common
{
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/scenePopupCoins@.object")]
    [SceneResourceAttribute("SlotoStories/Stories_1/CutScene/scenePopupCoins@.object", ScreenConstructor.None, SceneVersion.None, shared: false)]
    public class StoryCoinsRewardPopup : PopupV3<Monosyne.Unit>, IStoriesCoinsRewardPopup
    {
        private readonly ControlNode _sceneControl;
        private readonly Animator _animator;

        public ControlNode _counter;

        public MultilineBitmapTextNode _amount_txt;

        public StoryCoinsRewardPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _sceneControl = node as ControlNode;
            // The animator runs on the scene's frame pulse, so the count-up advances once per
            // frame.
            _animator = new Animator(_sceneObject.GetFramePulse());
        }

        public PopupV3<Monosyne.Unit> ViewContainer => this;

        public override async void OnShow()
        {
            if (_sceneControl != null)
            {
                // The duration is read before any state runs so the count-up can be set to the
                // same length as the counter's "anim" state.
                float stateDuration = _counter.StateMachine.FindStateById<BaseState>("anim").EnterAction.DurationInMilliseconds;
                await _sceneControl.PostStateMachineEventAsync("show", CloseToken);
                // The interpolation is started just before "anim" is posted, so the number climbs
                // while the animation plays, from 0 to _winAmount.
                _animator.Interpolation(
                    stateDuration,
                    0d,
                    _winAmount,
                    UpdateWinValue,
                    MathHelper.LinearInterpolation);
                await _counter.PostStateMachineEventAsync("anim", CloseToken);
                await _counter.PostStateMachineEventAsync("win", CloseToken);
                await _sceneControl.PostStateMachineEventAsync("hide", CloseToken);
            }

            DoClose(Monosyne.Unit.Nothing);
        }

        private double _winAmount;

        public void SetWinAmount(double winAmount)
        {
            _winAmount = winAmount;
        }

        /// <summary>
        /// This override is left empty, so the back button does not close the popup while the
        /// sequence plays.
        /// </summary>
        protected override void OnBackButton()
        {

        }

        /// <summary>
        /// This is called once per frame by the animator with the current interpolated amount.
        /// </summary>
        private void UpdateWinValue(double amount)
        {
            _amount_txt.ChangeText(amount);
        }

        public void Counter_Default()
        {
             _counter.PostStateMachineEvent("default");
        }

        public void Counter_Anim()
        {
             _counter.PostStateMachineEvent("anim");
        }

        public void Counter_Win()
        {
             _counter.PostStateMachineEvent("win");
        }

        protected override void InitializeComponents()
        {
            _counter = _sceneObject.FindById<ControlNode>("counter");
            // amount_txt is looked up inside counter, so counter must be found first.
            _amount_txt = _counter.FindById<MultilineBitmapTextNode>("amount_txt");

            base.InitializeComponents();
        }
    }
}
