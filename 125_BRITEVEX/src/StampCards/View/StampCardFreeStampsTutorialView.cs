/*
 * A PopupV3 view bound to the free-stamps scene resource that drives the tutorial's animations by
 * posting named events to two scene nodes' state machines. InitializeComponents finds the
 * freeStamps node on the scene root and then finds Lucy, the text node and the bubble text nodes
 * inside it. The public fields are filled only there, so the event methods need it to have run
 * first. The synchronous methods fire an event and return at once. The two async methods await the
 * event and then an extra fixed pause.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.Time;

namespace BRITEVEX.StampCards.View
{
    [SceneResource("StampCards/FreeStamps/sceneFreeStamps@.object", ScreenConstructor.Ftue, SceneVersion.V3)]
    public class StampCardFreeStampsTutorialView : PopupV3<Unit>
    {
        /// <summary>
        /// This value is one second. Both async methods wait this long after their state machine
        /// event's task completes.
        /// </summary>
        private const int AnimationHideDelayMs = 1000;
        /// <summary>
        /// The async methods route their pause through this injected wrapper and not through
        /// Task.Delay.
        /// </summary>
        private readonly IDelayWrapper _delayWrapper;

		/// <summary>
		/// These fields stay null until InitializeComponents assigns them from the scene.
		/// </summary>
		public ControlNode _freeStamps;
		public BitmapTextNode _stampItTxt;
		public ControlNode _lucy;
		public MultilineBitmapTextNode _txtBubble_0;
		public MultilineBitmapTextNode _txtBubble_1;
		public MultilineBitmapTextNode _txtBubble_2;

		public StampCardFreeStampsTutorialView(ContainerNode node, IHierarchicContentManager contentManager, IDelayWrapper delayWrapper) : base(node, contentManager)
        {
            _delayWrapper = delayWrapper;
        }

        /// <summary>
        /// The returned task completes only after the "showPaymentPage" event task finishes and
        /// then another AnimationHideDelayMs (1000 ms) passes. A caller awaiting it is held back
        /// for at least one second.
        /// </summary>
        public async Task PlayPaymentPageAnimation()
        {
            await _freeStamps.PostStateMachineEventAsync("showPaymentPage");
            await _delayWrapper.Delay(AnimationHideDelayMs);
        }

        /// <summary>
        /// This mirrors PlayPaymentPageAnimation with the "showPersonalOffer" event. It sends the
        /// same event as FreeStamps_ShowPersonalOffer but waits for it.
        /// </summary>
        public async Task PlayPersonalOfferAnimation()
        {
            await _freeStamps.PostStateMachineEventAsync("showPersonalOffer");
            await _delayWrapper.Delay(AnimationHideDelayMs);
        }

		/// <summary>
		/// These methods post without awaiting, so the call returns before the state change
		/// finishes. Each event string must match a state machine event name in the scene.
		/// </summary>
		public void FreeStamps_Default()
		{
			_freeStamps.PostStateMachineEvent("default");
		}

		public void FreeStamps_ShowPaymentPage()
		{
			_freeStamps.PostStateMachineEvent("showPaymentPage");
		}

		public void FreeStamps_ShowPersonalOffer()
		{
			_freeStamps.PostStateMachineEvent("showPersonalOffer");
		}

		public void Lucy_Default()
		{
			_lucy.PostStateMachineEvent("default");
		}

		public void Lucy_FTUEStampAnimationLipsing2()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_Lipsing2");
		}

		public void Lucy_FTUEStampAnimationIdle()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_idle");
		}

		public void Lucy_FTUEStampAnimationOut()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_out");
		}

		public void Lucy_FTUEStampAnimationIntro()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_Intro");
		}

		public void Lucy_FTUEStampAnimationIntroRepeat()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_Intro_repeat");
		}

		public void Lucy_FTUEStampAnimationLipsing2Repeat()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_Lipsing2_repeat");
		}

		public void Lucy_FTUEStampAnimationIdleRepeat()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_idle_repeat");
		}

		public void Lucy_FTUEStampAnimationOutRepeat()
		{
			_lucy.PostStateMachineEvent("FTUE_StampAnimation_out_repeat");
		}

		protected override void InitializeComponents()
		{
			// freeStamps must be found first, because every later lookup searches inside it rather
			// than the whole scene.
			_freeStamps = _sceneObject.FindById<ControlNode>("freeStamps");
			_stampItTxt = _freeStamps.FindById<BitmapTextNode>("stampItTxt");
			_lucy = _freeStamps.FindById<ControlNode>("Lucy");
			_txtBubble_0 = _freeStamps.FindById<MultilineBitmapTextNode>("txtBubble_0");
			_txtBubble_1 = _freeStamps.FindById<MultilineBitmapTextNode>("txtBubble_1");
			_txtBubble_2 = _freeStamps.FindById<MultilineBitmapTextNode>("txtBubble_2");
			// The base initialization runs only after all the fields are set.
			base.InitializeComponents();
		}

	}
}
