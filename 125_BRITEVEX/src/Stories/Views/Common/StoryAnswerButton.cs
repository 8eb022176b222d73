/*
 * Drives one answer choice in a story cut scene: it shows the answer text, reports the player's
 * pick, and plays the selection, purchase, locked-tooltip and reward animations. Most methods just
 * post named events to state machines on nodes that InitializeComponents looks up. The constructor
 * finds a set of optional nodes, and every feature that uses one of them checks it for null first.
 * A tap raises ChoiceSelected with the id from SetChoiceId, unless SetLockedState has replaced
 * that handler with the tooltip. The reward animations share ShowFlyAnimation, which slides a
 * scene object toward the X position given to SetFlyTarget.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using Monosyne.Content;
using Monosyne.Device;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.Stories.Views.Common
{
    /// <summary>
    /// The {0} in the path pattern picks the story-specific scene, and the Stories_0 path is the
    /// registered resource.
    /// </summary>
    [SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneAnswerButton.object")]
    [SceneResourceAttribute("SlotoStories/Stories_0/CutScene/sceneAnswerButton.object", ScreenConstructor.None, SceneVersion.None, shared: false)]
    public class StoryAnswerButton : UIControlV3
    {
        public ControlNode _gemsChoice;
        public ControlNode _answerButton;
        public ControlNode _greatChoice;

        public BitmapTextNode _gemsBalance;
        
        public ButtonNode _btnAnswer;
        public MultilineBitmapTextNode _txtAnswer;

        /// <summary>
        /// These ids are the numeric suffix in the show_{i}, fly_{i} and object_{i} state and node
        /// names used by ShowChoiceAnimation.
        /// </summary>
        private const int BoosterAnimationId = 0;
        private const int GreatChoiceAnimationId = 1;
        private const int CoinRewardAnimationId = 2;

        private readonly TouchHook.Factory _touchHookFactory;

        /// <summary>
        /// These nodes exist only in some scene variants, so each stays null when BfSearch finds
        /// nothing and is null-checked before use.
        /// </summary>
        private readonly ControlNode _choiceObject;
        private readonly ControlNode _tooltip;
        private readonly AbstractNode _btnGreen;
        private readonly AbstractNode _btnRed;
        private readonly ControlNode _btnSound;

        private string _choiceId;
        private bool _gemsShown;
        /// <summary>
        /// This is the absolute X the flying reward object should reach; ShowFlyAnimation turns it
        /// into an offset for the node's PositionX.
        /// </summary>
        private int _flyTarget;

        /// <summary>
        /// Starting with an empty handler lets HandleTouch raise the event with no null check when
        /// nobody has subscribed.
        /// </summary>
        public event Action<string> ChoiceSelected = a => { };

        public string ChoiceId
        {
            get { return _choiceId; }
        }

        /// <summary>
        /// The body uses _btnAnswer, so it relies on InitializeComponents having assigned the
        /// public node fields by the time the base constructor returns.
        /// </summary>
        public StoryAnswerButton(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            TouchHook.Factory touchHookFactory)
            : base(node, contentManager)
        {
            _choiceObject = BfSearch<ControlNode>("choiceObject");
            _tooltip = BfSearch<ControlNode>("tooltip");
            _btnSound = BfSearch<ControlNode>("btn_sound");
            _btnGreen = BfSearch("btn_green");
            _btnRed = BfSearch("btn_red");

            _touchHookFactory = touchHookFactory;

            // SetLockedState removes this handler, and Dispose removes it again.
            _btnAnswer.TouchEvent += HandleTouch;
        }

        /// <summary>
        /// Touch-down only gives haptic feedback, and the release reports the choice, so the
        /// current _choiceId is sent on UpEvent.
        /// </summary>
        private void HandleTouch(WidgetNode obj, Monosyne.Events.AbstractTouchEvent e)
        {
            switch (e)
            {
                case Monosyne.Events.TouchEvent touchEvent:
                    Vibrate(VibrateType.Lighten);
                    break;
                case Monosyne.Events.UpEvent upEvent:
                    ChoiceSelected(_choiceId);
                    break;
            }
        }

        /// <summary>
        /// This handles a locked button's click: it vibrates, plays the tooltip "show" state and
        /// takes exclusive touch for as long as it runs.
        /// </summary>
        private async void ShowTooltip()
        {
            Vibrate(VibrateType.Warning);

            Task showTask = _tooltip.PostStateMachineEventAsync("show");

            // The removal callback given to TaskUtils.FromEvent also disposes the hook, so
            // unsubscribing and releasing it happen together.
            TouchHook touchHook = _touchHookFactory("StoryAnswerButton");
            touchHook.Add(ExclusivityState.Exclusive);
            Task cancelTask = TaskUtils.FromEvent(
                h => { touchHook.Canceled += h; },
                h =>
                {
                    touchHook.Canceled -= h;
                    touchHook.Dispose();
                });

            // If the show animation ends first, the hook is cancelled to release exclusive touch.
            // If the hook is cancelled first, the tooltip is sent back to "default" instead.
            if (showTask == await Task.WhenAny(showTask, cancelTask))
            {
                touchHook.Cancel();
            }
            else
            {
                _tooltip.PostStateMachineEvent("default");
            }
        }

        public void SetFlyTarget(int flyTarget)
        {
            _flyTarget = flyTarget;
        }

        public void SetText(string text)
        {
            _txtAnswer.TextRenderer.Text = text;
        }

        public void SetChoiceId(string choiceId)
        {
            _choiceId = choiceId;
        }

        /// <summary>
        /// This removes the price display, only if one is showing, and then plays the button's hide
        /// state.
        /// </summary>
        public void Hide()
        {
            HidePurchaseInfo();
            AnswerButton_HideBtn();
        }

        public Task ShowCoinRewardAnimation(CancellationToken cancellationToken)
        {
            return ShowChoiceAnimation(CoinRewardAnimationId, cancellationToken);
        }

        /// <summary>
        /// Scenes without a choiceObject node play the great-choice animation on the _greatChoice
        /// node. Otherwise they use the shared fly animation with id 1.
        /// </summary>
        public Task ShowGreatChoiceAnimation(CancellationToken cancellationToken)
        {
            return _choiceObject == null
                ? _greatChoice.PostStateMachineEventAsync("animationGreatChoice", cancellationToken)
                : ShowChoiceAnimation(GreatChoiceAnimationId, cancellationToken);
        }

        public Task ShowGiftBoxAnimation(CancellationToken cancellationToken)
        {
            return ShowChoiceAnimation(BoosterAnimationId, cancellationToken);
        }

        public Task ShowPaymentSuccessful(CancellationToken cancellationToken)
        {
            Vibrate(VibrateType.Default);

            return _btnAnswer.PostStateMachineEventAsync("Win", cancellationToken);
        }

        /// <summary>
        /// Removing Clicked is harmless even when SetLockedState never added it, because removing
        /// an unsubscribed handler from a C# event does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _btnAnswer.TouchEvent -= HandleTouch;
            _btnAnswer.Clicked -= ShowTooltip;
        }

        /// <summary>
        /// After this call, taps no longer raise ChoiceSelected. With a tooltip, a click shows it;
        /// without one, the button stops accepting touch.
        /// </summary>
        public void SetLockedState()
        {
            AnswerButton_DisableBtn();
            _btnAnswer.TouchEvent -= HandleTouch;
            if (_tooltip != null)
            {
                _btnAnswer.Clicked += ShowTooltip;
            }
            else
            {
                _btnAnswer.AcceptTouch = false;
            }
        }

        /// <summary>
        /// This code assumes btn_red is present whenever btn_green is: it shows green and hides
        /// red. ShowSelection later reads the green button's visibility to pick its sound.
        /// </summary>
        public void SetPurchasableState(int price)
        {
            if (_btnGreen != null)
            {
                _btnGreen.Hidden = false;
                _btnRed.Hidden = true;
            }

            GemsChoice_ShowGemsBalance();
            _gemsBalance.TextRenderer.Text = price.ToString();

            // This flag lets HidePurchaseInfo post the hide event only after a show, and only
            // once.
            _gemsShown = true;
        }

        public void HidePurchaseInfo()
        {
            if (_gemsShown)
            {
                GemsChoice_HideGemsBalance();
                _gemsShown = false;
            }
        }

        /// <summary>
        /// The sound node is reset to "default" before each play event. It plays "play_0" while the
        /// green purchase button is visible and "play" otherwise.
        /// </summary>
        public void ShowSelection()
        {
            _btnAnswer.PostStateMachineEvent("select");

            if (_btnSound != null)
            {
                _btnSound.PostStateMachineEvent("default");
                _btnSound.PostStateMachineEvent(_btnGreen != null && !_btnGreen.Hidden ? "play_0" : "play");
            }
        }

        public void ShowButtonUp()
        {
            _btnAnswer.PostStateMachineEvent("up");
        }

        private Task ShowChoiceAnimation(int index, CancellationToken cancellationToken)
        {
            Vibrate(VibrateType.Default);

            return ShowFlyAnimation(_choiceObject, $"show_{index}", $"fly_{index}", $"object_{index}", cancellationToken);
        }

        /// <summary>
        /// The null-conditional call makes this a no-op on platforms without a vibration device.
        /// </summary>
        private void Vibrate(VibrateType type)
        {
            Game.Platform.VibrationDevice?.Vibrate(type);
        }

        /// <summary>
        /// This plays the show state, then slides the node horizontally while the fly state runs,
        /// then restores state and position. It returns without doing anything if the node is
        /// missing, and it stops early if cancelled after show or if the bounce object cannot be
        /// found.
        /// </summary>
        private async Task ShowFlyAnimation(ControlNode controlNode, string showState, string flyState,
            string bounceObjectId, CancellationToken cancellationToken)
        {
            if (controlNode == null)
            {
                return;
            }

            await controlNode.PostStateMachineEventAsync(showState, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            AbstractNode target = controlNode.BfSearch<AbstractNode>(bounceObjectId);
            if (target == null)
            {
                return;
            }

            // The control is lifted one above the highest draw order under its parent so the
            // flying object draws over sibling nodes. The finally block puts the saved value back.
            int savedDrawOrder = DrawOrder;
            DrawOrder = Parent.FindByType<AbstractNode>().Select(o => o.DrawOrder).Max() + 1;

            Animator animator = new Animator(controlNode.GetFramePulse());
            // initialPosition is the bounce object's horizontal centre plus this control's X. For
            // example, a rect with X 100 and width 40 plus PositionX 30 gives 150, so with
            // _flyTarget 500 the node moves from its saved X to 350.
            float initialPosition = target.BoundingRect.X + target.BoundingRect.Width / 2 + TransformModel.PositionX;
            float savedPosition = controlNode.TransformModel.PositionX;
            // The slide lasts as long as the fly state, so the movement and the state animation
            // end together.
            animator.LinearInterpolation(
                controlNode.FindStateDuration(flyState),
                savedPosition,
                _flyTarget - initialPosition,
                x => controlNode.TransformModel.PositionX = x);

            try
            {
                await controlNode.PostStateMachineEventAsync(flyState, cancellationToken);
            }
            finally
            {
                animator.Dispose();
                DrawOrder = savedDrawOrder;
            }

            // A cancelled run keeps the moved position and fly state. Only a completed run resets
            // the node to "default" and its original X.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            controlNode.PostStateMachineEvent("default");
            controlNode.TransformModel.PositionX = savedPosition;
        }

        public void GemsChoice_EmptyGemsBalance()
        {
            _gemsChoice.PostStateMachineEvent("emptyGemsBalance");
        }

        public void GemsChoice_ShowGemsBalance()
        {
             _gemsChoice.PostStateMachineEvent("showGemsBalance");
        }

        public void GemsChoice_HideGemsBalance()
        {
             _gemsChoice.PostStateMachineEvent("hideGemsBalance");
        }

        public void AnswerButton_ShowBtn()
        {
             _answerButton.PostStateMachineEvent("showBtn");
        }

        public void AnswerButton_StaticBtn()
        {
             _answerButton.PostStateMachineEvent("staticBtn");
        }

        public void AnswerButton_HideBtn()
        {
             _answerButton.PostStateMachineEvent("hideBtn");
        }

        public void AnswerButton_EmptyBtn()
        {
             _answerButton.PostStateMachineEvent("emptyBtn");
        }

        public void AnswerButton_DisableBtn()
        {
             _answerButton.PostStateMachineEvent("disableBtn");
        }

        public void BtnAnswer_NoSoundHover()
        {
             _btnAnswer.PostStateMachineEvent("noSoundHover");
        }

        public void BtnAnswer_YesSoundHover()
        {
             _btnAnswer.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnAnswer_Up()
        {
             _btnAnswer.PostStateMachineEvent("up");
        }

        public void GreatChoice_EmptyGreatChoice()
        {
             _greatChoice.PostStateMachineEvent("emptyGreatChoice");
        }

        public void GreatChoice_AnimationGreatChoice()
        {
             _greatChoice.PostStateMachineEvent("animationGreatChoice");
        }

        /// <summary>
        /// The lookups are nested: gemsBalance is inside gemsChoice, btnAnswer is inside
        /// answerButton, and txtAnswer is inside btnAnswer. The base call runs after the fields are
        /// set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _gemsChoice = _sceneObject.FindById<ControlNode>("gemsChoice");
            _answerButton = _sceneObject.FindById<ControlNode>("answerButton");
            _greatChoice = _sceneObject.FindById<ControlNode>("greatChoice");
            _gemsBalance = _gemsChoice.FindById<BitmapTextNode>("gemsBalance");
            _btnAnswer = _answerButton.FindById<ButtonNode>("btnAnswer");
            _txtAnswer = _btnAnswer.FindById<MultilineBitmapTextNode>("txtAnswer");

            base.InitializeComponents();
        }
    }
}
