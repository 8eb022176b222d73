/*
 * Drives a popup that shows an arena challenge: the target level, the milestone timer, the booster
 * multiplier and duration, and a milestone node supplied by the caller. InitializeComponents
 * resolves the scene nodes by id, then the constructor hooks the close button and the frame pulse
 * and relays them as CloseClicked and FrameUpdated. SetData fills every text at once, while
 * SetTimer and SetReachLevel refresh single values later. Visual changes are made only by posting
 * named events to scene state machines, so PlayEnter, PlayExit and SetBoosterActive return without
 * waiting for any animation.
 */
namespace BRITEVEX.LevelRushRally.View.Arena
{
    using ContentSystem.Scenes;
    using System;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Tools;
    using API.ViewContracts;
    using API.ViewContracts.Data;
    using JetBrains.Annotations;
    using Monosyne.Content;
    using SF.Common.UI;
    using SF.Common.Utils;
    using BRITEVEX.Viper.Extensions;
    using BRITEVEX.Viper.Extensions.Timer.View;
    using System.Threading.Tasks;
    using static Monosyne.Tools.TypeHelpers;

    [SceneResource(@"LevelRushRally/ArenaChallenge/sceneLRRallyArenaChallenge@.object", ScreenConstructor.Automatic, SceneVersion.Undefined)]
    public class LevelRushRallyArenaChallengeView : UIControlV3, ILevelRushRallyArenaChallengeView, ITimerView, IFrameObserver
    {
        public ControlNode _popupContent;

        public BitmapTextNode _numUnlockCheckpoint;

        public BitmapTextNode _numReachLevel;

        public BitmapTextNode _txtTimer;

        public ControlNode _booster;

        public ContainerNode _milestonePlace;

        public ButtonNode _btnClose;

        public BitmapTextNode _boosterTimeTxt;

        public BitmapTextNode _levelUpTxt;

        public BitmapTextNode _boosterTxt;

        public BitmapTextNode _fasterTxt;

        #region Constructors

        public LevelRushRallyArenaChallengeView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Paired with the removal in Dispose, so no frame ticks are relayed once the view is
            // disposed.
            this.FramePulse.FramePulsate += OnFramePulsate;
            // _btnClose is used here, so InitializeComponents must already have assigned it during
            // base construction, or this line throws.
            this._btnClose.Clicked += () =>
            {
                CloseClicked();
            };
        }

        #endregion

        #region Events
        /// <summary>
        /// Both events start with a no-op handler, so OnFramePulsate and the close lambda invoke
        /// them without a null check; outside code can only add or remove its own handlers, so the
        /// default stays.
        /// </summary>
        public event Action<float> FrameUpdated = (_) => { };
        public event Action CloseClicked = () => { };
        #endregion

        #region Properties
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal: undoes the constructor's pulse subscription and takes
                // the node out of its parent before the base class releases the rest.
                this.FramePulse.FramePulsate -= OnFramePulsate;
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        private void OnFramePulsate(float dt)
        {
            this.FrameUpdated(dt);
        }

        /// <summary>
        /// Set Challenge data:
        /// Reach Level
        /// Milestone time minute : second
        /// Booster multiplier and time
        /// Milestone view
        /// </summary>
        /// <param name="data"></param>
        public void SetData(LevelRushRallyArenaChallengeViewData data)
        {
            this._numReachLevel.TextLineRenderer.Text = data.ReachLevel;
            this._txtTimer.TextLineRenderer.Text = data.MilestoneTime;
            this._boosterTxt.TextLineRenderer.Text = data.BoosterMultiplier;
            this._boosterTimeTxt.TextLineRenderer.Text = data.BoosterTime;
            // Clearing first keeps at most one milestone node in the slot across repeated calls;
            // if MilestoneView is null or not an AbstractNode, the slot is left empty.
            this._milestonePlace.RemoveAllChildren();
            if (data.MilestoneView is AbstractNode node)
            {
                this._milestonePlace.AddChild(node);
            }
        }

        /// <summary>
        /// Set milestone's Timer (milestone time minute : second)
        /// </summary>
        /// <param name="timerStr"></param>
        public void SetTimer(string timerStr)
        {
            // Overwrites only the timer text; the other fields keep what SetData wrote.
            this._txtTimer.TextLineRenderer.Text = timerStr;
        }
        public void SetReachLevel(string levelStr)
        {
            this._numReachLevel.TextLineRenderer.Text = levelStr;
        }

        /// <summary>
        /// Returns an already completed task and ignores the token and tag, so an awaiting caller
        /// continues while the appear animation is still playing; PlayExit behaves the same way.
        /// </summary>
        public Task PlayEnter(System.Threading.CancellationToken cancellationToken = default, object tag = null)
        {
            this.PopupContent_PopupAppear();
            return Task.CompletedTask;
        }

        public Task PlayExit(System.Threading.CancellationToken cancellationToken = default, object tag = null)
        {
            this.PopupContent_PopupDisappear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// true posts "show" to the booster node and false posts "hide".
        /// </summary>
        public void SetBoosterActive(bool active)
        {
            if (active)
            {
                this.Booster_Show();
            }
            else
            {
                this.Booster_Hide();
            }
        }

        #region Common state machine end-points
        /// <summary>
        /// Each end-point posts one event name to one node; the names must match the states defined
        /// in the scene's state machine.
        /// </summary>
        [PublicAPI]
        public void PopupContent_Hide()
        {
            this._popupContent.PostStateMachineEvent("hide");
        }

        [PublicAPI]
        public void PopupContent_PopupAppear()
        {
            this._popupContent.PostStateMachineEvent("popupAppear");
        }

        [PublicAPI]
        public void PopupContent_PopupDisappear()
        {
            this._popupContent.PostStateMachineEvent("popupDisappear");
        }

        [PublicAPI]
        public void Booster_Hide()
        {
            this._booster.PostStateMachineEvent("hide");
        }

        [PublicAPI]
        public void Booster_Show()
        {
            this._booster.PostStateMachineEvent("show");
        }

        [PublicAPI]
        public void BtnClose_NoSoundHover()
        {
            this._btnClose.PostStateMachineEvent("noSoundHover");
        }

        [PublicAPI]
        public void BtnClose_YesSoundHover()
        {
            this._btnClose.PostStateMachineEvent("yesSoundHover");
        }

        [PublicAPI]
        public void BtnClose_Up()
        {
            this._btnClose.PostStateMachineEvent("up");
        }
        #endregion

        protected override void InitializeComponents()
        {
            // popupContent is found first because the other lookups search beneath it, and
            // _booster must precede the four booster texts searched under it; the base
            // initialization runs only after every field is set.
            this._popupContent = this._sceneObject.FindById<ControlNode>("popupContent");
            this._numUnlockCheckpoint = this._popupContent.FindById<BitmapTextNode>("numUnlockCheckpoint");
            this._numReachLevel = this._popupContent.FindById<BitmapTextNode>("numReachLevel");
            this._txtTimer = this._popupContent.FindById<BitmapTextNode>("txtTimer");
            this._booster = this._popupContent.FindById<ControlNode>("booster");
            this._milestonePlace = this._popupContent.FindById<ContainerNode>("milestonePlace");
            this._btnClose = this._popupContent.FindById<ButtonNode>("btnClose");
            this._boosterTimeTxt = this._booster.FindById<BitmapTextNode>("boosterTimeTxt");
            this._levelUpTxt = this._booster.FindById<BitmapTextNode>("levelUpTxt");
            this._boosterTxt = this._booster.FindById<BitmapTextNode>("boosterTxt");
            this._fasterTxt = this._booster.FindById<BitmapTextNode>("fasterTxt");
            base.InitializeComponents();
        }
        #endregion
    }
}
