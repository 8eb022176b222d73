/*
 * Shows the challenge-completed popup, which holds a caller-supplied milestone view and two
 * choices: play now or save for later. The constructor wires both buttons, and the first click on
 * either one unwires both, so each instance reports at most one choice through PlayClicked or
 * SaveForLaterClicked. PlayShow and PlayClose drive both the popup scene and the placed
 * milestone's own states. Only PlayClose waits, completing when the popup scene raises
 * "finishedPopupDisappear".
 */
namespace BRITEVEX.LevelRushRally.View.ChallengeSucceed
{
    using System;
    using System.Threading.Tasks;

    using Components;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Tools;
    using JetBrains.Annotations;
    using Logic.Services;
    using Monosyne.Content;
    using SF.Common.UI;
    using SF.Common.UI.EventFilter;
    using BRITEVEX.LevelRushRally.API.ViewContracts;
    using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
    using BRITEVEX.LevelRushRally.View.Arena;
    using Shared.Content.Data;
    using Shared.View.Arena;
    using BRITEVEX.Viper.Extensions;
    using View;
    using static Monosyne.Tools.TypeHelpers;

    [SceneResource(@"LevelRushRally/Completed/sceneLRRallyCompleted@.object", ScreenConstructor.Automatic, SceneVersion.Undefined)]
    public class LevelRushRallyChallengeSucceedView : PopupV3<bool>, ILevelRushRallyChallengeSucceedView
    {
        private readonly IEventFilterSubscriber _finishedDisappearEventFilter;

        /// <summary>
        /// Kept so that PlayShow and PlayClose can animate the milestone together with the popup;
        /// stays null until SetData places one.
        /// </summary>
        private LevelRushRallyArenaMilestoneView _milestoneView;

        public ControlNode _popupScene;

        public BitmapTextNode _completedTxt;

        public BitmapTextNode _rallyTxt;

        public ContainerNode _milestonePlace;

        public ButtonNode _playNowBtn;

        public ButtonNode _saveForLaterBtn;

        public BitmapTextNode _playNowTxt;

        #region Constructors
        public LevelRushRallyChallengeSucceedView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IEventFilterSubscriptionFactory eventFilterSubscriptionFactory)
            : base(node, contentManager)
        {
            // The button fields must already be set by InitializeComponents at this point.
            this.Subscribe();
            this._finishedDisappearEventFilter = eventFilterSubscriptionFactory.Create();
        }
        #endregion
        
        #region Events
        /// <summary>
        /// The events start with no-op handlers, so they are invoked directly without a null check.
        /// </summary>
        public event Action PlayClicked = () => { };
        public event Action SaveForLaterClicked = () => { };
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing delegates that a click handler already removed changes nothing, so
                // Dispose is harmless after a click.
                this.Unsubscribe();
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            this._playNowBtn.Clicked += this.OnPlayClicked;
            this._saveForLaterBtn.Clicked += this.OnSaveForLaterClicked;
        }

        private void Unsubscribe()
        {
            this._playNowBtn.Clicked -= this.OnPlayClicked;
            this._saveForLaterBtn.Clicked -= this.OnSaveForLaterClicked;
        }

        /// <summary>
        /// Place the milestone view into the popup
        /// </summary>
        /// <param name="data"></param>
        public void SetData(LevelRushRallyChallengeSucceedViewData data)
        {
            this._milestonePlace.RemoveAllChildren();
            // Only a LevelRushRallyArenaMilestoneView is placed; any other value leaves the slot
            // empty.
            if (data.MilestoneView is LevelRushRallyArenaMilestoneView arenaView)
            {
                this._milestoneView = arenaView;
                this._milestonePlace.AddChild(arenaView);
            }
        }

        private void OnPlayClicked()
        {
            // Both buttons are unhooked before the event is raised, so a second click on either
            // button raises nothing.
            this.Unsubscribe();
            this.PlayClicked();
        }

        private void OnSaveForLaterClicked()
        {
            this.Unsubscribe();
            this.SaveForLaterClicked();
        }

        /// <summary>
        /// Left empty, so the back button neither closes nor changes the popup.
        /// </summary>
        protected override void OnBackButton() { }

        public Task<Unit> PlayClose()
        {
            var tcs = new TaskCompletionSource<Unit>();
            // Declared before the local function so the handler can capture it and dispose the
            // subscription when the event arrives.
            IDisposable disappearSubscription = null;

            // on finish popup disappearing
            this._finishedDisappearEventFilter.OnEvent += FinishDisappear;
            // Subscribing before popupDisappear is posted means a finish event raised right after
            // the post is still caught.
            disappearSubscription = this._finishedDisappearEventFilter.Subscribe("finishedPopupDisappear", null, this._popupScene);

            this.PopupScene_PopupDisappear();
            // The milestone's disappear animation runs at the same time but is not awaited; the
            // task tracks only the popup scene.
            this._milestoneView?.MilestonePH_PopupCompletedDisappear();

            void FinishDisappear()
            {
                this._finishedDisappearEventFilter.OnEvent -= FinishDisappear;
                // Detaching and disposing here leaves no listener behind, so a later PlayClose
                // starts a fresh subscription, and TrySetResult tolerates a repeated call.
                disappearSubscription?.Dispose();
                tcs.TrySetResult(Unit.Nothing);
            }

            return tcs.Task;
        }

        public void PlayShow()
        {
            this.PopupScene_PopupAppear();
            // Neither call waits; if no milestone was placed, only the popup appears.
            this._milestoneView?.PopupCompletedAppearState();
        }

        #region Common state machine end-points
        [PublicAPI]
        public void PopupScene_Hide()
        {
            this._popupScene.PostStateMachineEvent("hide");
        }

        [PublicAPI]
        public void PopupScene_PopupAppear()
        {
            this._popupScene.PostStateMachineEvent("popupAppear");
        }

        [PublicAPI]
        public void PopupScene_PopupAppear2()
        {
            this._popupScene.PostStateMachineEvent("popupAppear2");
        }

        [PublicAPI]
        public void PopupScene_PopupDisappear()
        {
            this._popupScene.PostStateMachineEvent("popupDisappear");
        }

        [PublicAPI]
        public void PlayNowBtn_NoSoundHover()
        {
            this._playNowBtn.PostStateMachineEvent("noSoundHover");
        }

        [PublicAPI]
        public void PlayNowBtn_YesSoundHover()
        {
            this._playNowBtn.PostStateMachineEvent("yesSoundHover");
        }

        [PublicAPI]
        public void PlayNowBtn_Up()
        {
            this._playNowBtn.PostStateMachineEvent("up");
        }

        [PublicAPI]
        public void SaveForLaterBtn_NoSoundHover()
        {
            this._saveForLaterBtn.PostStateMachineEvent("noSoundHover");
        }

        [PublicAPI]
        public void SaveForLaterBtn_YesSoundHover()
        {
            this._saveForLaterBtn.PostStateMachineEvent("yesSoundHover");
        }

        [PublicAPI]
        public void SaveForLaterBtn_Up()
        {
            this._saveForLaterBtn.PostStateMachineEvent("up");
        }
        #endregion

        protected override void InitializeComponents()
        {
            this._popupScene = this._sceneObject.FindById<ControlNode>("popupScene");
                this._completedTxt = this._popupScene.FindById<BitmapTextNode>("completedTxt");
                this._rallyTxt = this._popupScene.FindById<BitmapTextNode>("rallyTxt");
                this._milestonePlace = this._popupScene.FindById<ContainerNode>("milestonePlace");
                this._playNowBtn = this._popupScene.FindById<ButtonNode>("playNowBtn");
                    // playNowTxt sits inside the play button, so it is looked up under
                    // _playNowBtn.
                    this._playNowTxt = this._playNowBtn.FindById<BitmapTextNode>("playNowTxt");
                this._saveForLaterBtn = this._popupScene.FindById<ButtonNode>("saveForLaterBtn");
            base.InitializeComponents();
        }
        #endregion
    }
}
