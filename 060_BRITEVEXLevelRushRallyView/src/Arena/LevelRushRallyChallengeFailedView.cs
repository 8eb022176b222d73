/*
 * A popup that reports a failed challenge, built on PopupV3 with a bool result. The constructor
 * hands the close button to the base popup's HandleCloseButton. SetTimer fills the timer label,
 * and PlayFailedAnimation starts the content's appear state by posting an event to the
 * popupContent node.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.EventFilter;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/Failed/sceneLRRallyFailed@.object")]
    public class LevelRushRallyChallengeFailedView : PopupV3<bool>, ILevelRushRallyChallengeFailedView
    {
		#region Readonly Fields
		private readonly IEventFilterSubscriber _mainSceneAnimationEventFilter;
		#endregion

		#region Instance Variables
		public ControlNode _popupContent;
		public BitmapTextNode _txtLine2;
		public BitmapTextNode _txtLine1;
		public BitmapTextNode _txtTimer;
		public ButtonNode _closeBtn;
		#endregion


		#region Instance Constructor/Destructor
		public LevelRushRallyChallengeFailedView(
			ContainerNode node,
			IHierarchicContentManager contentManager,
			IEventFilterSubscriptionFactory eventFilterSubscriptionFactory) 
			: base(node, contentManager)
        {
			_mainSceneAnimationEventFilter = eventFilterSubscriptionFactory.Create();

            // _closeBtn is assigned in InitializeComponents, so it must already be set here.
            HandleCloseButton(_closeBtn);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Explicit disposal detaches the popup from its parent before base cleanup runs.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

		
		#endregion

		#region Instance Methods

		/// <summary>
		/// The string is shown as given, so any formatting of the remaining time is up to the
		/// caller.
		/// </summary>
		public void SetTimer(string timerStr) 
		{
            _txtTimer.TextLineRenderer.Text = timerStr;
		}


		public void PlayFailedAnimation() {
			PopupContent_PopupAppear();
		}





		#region PogoExecutableObject Methods


		/// <summary>
		/// Each method below posts one fixed event string to the state machine of either
		/// popupContent or the close button.
		/// </summary>
		public void PopupContent_Hide() {
			_popupContent.PostStateMachineEvent("hide");
		}

		public void PopupContent_PopupAppear() {
			_popupContent.PostStateMachineEvent("popupAppear");
		}

		public void PopupContent_PopupStatic() {
			_popupContent.PostStateMachineEvent("popupStatic");
		}

		public void CloseBtn_NoSoundHover() {
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover() {
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up() {
			_closeBtn.PostStateMachineEvent("up");
		}


		#endregion


		#region Overrides of UIControlV3

		protected override void InitializeComponents()
		{
			// popupContent is found first because the text labels and close button are searched
			// beneath it.
			_popupContent = _sceneObject.FindById<ControlNode>("popupContent");
			_txtLine2 = _popupContent.FindById<BitmapTextNode>("txtLine2");
			_txtLine1 = _popupContent.FindById<BitmapTextNode>("txtLine1");
			_txtTimer = _popupContent.FindById<BitmapTextNode>("txtTimer");
			_closeBtn = _popupContent.FindById<ButtonNode>("CloseBtn");

			base.InitializeComponents();
		}
		#endregion
		#endregion
	}
}
