/*
 * Drives the player's avatar marker on the level map. It loads the user's photo into a cached web
 * image node inside the photo container. It turns appear, hide and jump requests into named events
 * posted to the scene's "userItem" state machine. The scene's "startProgression" and
 * "changeMilestoneState" events come back out as TookOff and ActivateLevel. GetJumpStateId and
 * GetJumpCompletionStateId turn level-type pairs into state names that Play and
 * GetAnimationDuration accept. Disposing the view releases the photo node and then raises
 * Disposing.
 */
using Core.Machine;
using Linq.Extras;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.LevelMap.MapPopup.Contract;
using System;
using System.Linq;
using XLog;

namespace BRITEVEX.LevelMap.MapPopup.View {
    [SceneResource("LevelMap/Popups/sceneUserItem@.object", constructor: ScreenConstructor.OnDemand)]
    public class LevelMapAvatarView : UIControlV3, ILevelMapAvatarView {
        /// <summary>
        /// Photo node created in the constructor and parented to _userPhotoContainer; Dispose
        /// releases it before raising Disposing.
        /// </summary>
        private readonly WebImageCachedNode _avatarImage;

        /// <summary>
        /// Assigned in InitializeComponents by scene id; the constructor body already dereferences
        /// both nodes, so they must be found by the time base construction returns.
        /// </summary>
        public ControlNode _userItem;
        public ContainerNode _userPhotoContainer;

        /// <summary>
        /// The empty default handler lets these events be raised without a null check.
        /// </summary>
        public event Action TookOff = delegate {
        };

        public event Action ActivateLevel = delegate {
        };

        public event Action Disposing = delegate {
        };

        public LevelMapAvatarView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, IWebImageLoader imageLoader) : base(rootNode, contentManager) {
            _avatarImage = new WebImageCachedNode(rootNode.Game, imageLoader, true);
            _userPhotoContainer.AddChild(_avatarImage);
            // Scene events from the userItem state machine are forwarded to subscribers:
            // "startProgression" raises TookOff and "changeMilestoneState" raises ActivateLevel.
            _userItem.EventFilters.Add(new EventFilterByEventName("startProgression", () => TookOff()));
            _userItem.EventFilters.Add(new EventFilterByEventName("changeMilestoneState", () => ActivateLevel()));
        }

        public Monosyne.Vector2D Position {
            set => TransformModel.Position = value;
        }

        public float Angle {
            set => TransformModel.AngleInRadians = value;
        }

        public void SetData(ViewModel.LevelMapAvatarViewModel model) {
            SetUserAvatarImage(model.AvatarUrl);
        }

        private void SetUserAvatarImage(string avatarUrl) {
            // A missing or whitespace URL is logged at Info level only, and no load starts, so any
            // image already in the node stays.
            if (string.IsNullOrWhiteSpace(avatarUrl)) {
                Log.Info("Url for user avatar image is missed.");
                return;
            }
            _avatarImage.LoadAsync(avatarUrl, nameof(LevelMapAvatarView));
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapAvatarView));

        /// <summary>
        /// Explicit interface member that writes through to the base control's Visible.
        /// </summary>
        bool ILevelMapAvatarView.Visible {
            set => Visible = value;
        }

        public void PlayAppearing(Api.Model.LevelMapLevelType on) {
            if (on == Api.Model.LevelMapLevelType.Milestone) {
                UserItem_ShowUnderMilestone();
            } else {
                UserItem_ShowUnderLevel();
            }
        }

        /// <summary>
        /// isFinish takes precedence over level type: a finishing avatar is reset to "default"
        /// instead of playing a hide animation under either kind of level.
        /// </summary>
        public void PlayHiding(Api.Model.LevelMapLevelType on, bool isFinish) {
            if (isFinish) {
                UserItem_Default();
            } else if (on == Api.Model.LevelMapLevelType.Milestone) {
                UserItem_HideUnderMilestone();
            } else {
                UserItem_HideUnderLevel();
            }
        }

        /// <summary>
        /// Reads the length of a state's action on userItem and assumes that action is a
        /// ParallelInterval, so any other action type fails the cast. An unknown id logs an error
        /// and yields 0, so a caller timing on it waits no time.
        /// </summary>
        public float GetAnimationDuration(string stateId) {
            if (_userItem.Actions.TryGetValue(stateId, out var action)) {
                return ((Monosyne.Actions.Interval.AbstractIntervalAction)((Monosyne.Actions.Interval.ParallelInterval)action)).DurationInMilliseconds;
            } else {
                Log.Error($"FAILED to get duration time for \"{stateId}\" state.");
                return 0F;
            }
        }

        /// <summary>
        /// Posts "default" before the requested state, so the new state starts from the reset pose.
        /// An empty id, such as the one GetJumpStateId returns for an unsupported pair, still
        /// leaves the avatar in "default", then logs and stops.
        /// </summary>
        public void Play(string stateId) {
            UserItem_Default();
            if (stateId.IsNullOrEmpty()) {
                Log.Error("State id is NULL or EMPTY.");
                return;
            }
            _userItem.PostStateMachineEvent(stateId);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                _avatarImage.DisposeIfNotNull();
                Disposing();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps a jump between level types to a state name, and isFinish matters only for Simple to
        /// Milestone. For example, Simple to Milestone gives "jumpUpFinal" when isFinish is true
        /// and "jumpUp" when it is false. Unsupported values break out to an error log and
        /// string.Empty.
        /// </summary>
        public string GetJumpStateId(Api.Model.LevelMapLevelType from, Api.Model.LevelMapLevelType to, bool isFinish) {
            switch (from) {
                case Api.Model.LevelMapLevelType.Simple: {
                    switch (to) {
                        case Api.Model.LevelMapLevelType.Simple:
                            return "jumpAnimation";
                        case Api.Model.LevelMapLevelType.Milestone:
                            return isFinish ? "jumpUpFinal" : "jumpUp";
                    }
                    break;
                }
                case Api.Model.LevelMapLevelType.Milestone: {
                    switch (to) {
                        case Api.Model.LevelMapLevelType.Simple:
                            return "jumpDown";
                        case Api.Model.LevelMapLevelType.Milestone:
                            return "jumpSide";
                    }
                    break;
                }
            }
            Log.Error($"State for jump from {from} to {to} is NOT SUPPORTED.");
            return string.Empty;
        }

        /// <summary>
        /// Names the landing state for the level type jumped onto, and the Simple case ignores
        /// isFinish. Unknown types log an error and return null, not the empty string that
        /// GetJumpStateId uses.
        /// </summary>
        public string GetJumpCompletionStateId(Api.Model.LevelMapLevelType on, bool isFinish) {
            switch (on) {
                case Api.Model.LevelMapLevelType.Simple:
                    return "jumpDownFinish";
                case Api.Model.LevelMapLevelType.Milestone:
                    return isFinish ? "jumpUpFinalFinish" : "jumpUpFinish";
                default:
                    Log.Error($"State for jumping on {on} is NOT SUPPORTED.");
                    return null;
            }
        }

        /// <summary>
        /// Each helper posts one fixed event name to userItem's state machine, and these names have
        /// to match the state ids in the scene resource.
        /// </summary>
        public void UserItem_Default() { _userItem.PostStateMachineEvent("default"); }
        public void UserItem_ShowUnderMilestone() { _userItem.PostStateMachineEvent("showUnderMilestone"); }
        public void UserItem_IdleUnderMilestone() { _userItem.PostStateMachineEvent("idleUnderMilestone"); }
        public void UserItem_JumpDown() { _userItem.PostStateMachineEvent("jumpDown"); }
        public void UserItem_JumpDownFinish() { _userItem.PostStateMachineEvent("jumpDownFinish"); }
        public void UserItem_JumpAnimation() { _userItem.PostStateMachineEvent("jumpAnimation"); }
        public void UserItem_JumpAnimationFinish() { _userItem.PostStateMachineEvent("jumpAnimationFinish"); }
        public void UserItem_JumpUp() { _userItem.PostStateMachineEvent("jumpUp"); }
        public void UserItem_JumpUpFinish() { _userItem.PostStateMachineEvent("jumpUpFinish"); }
        public void UserItem_JumpUpFinal() { _userItem.PostStateMachineEvent("jumpUpFinal"); }
        public void UserItem_JumpUpFinalFinish() { _userItem.PostStateMachineEvent("jumpUpFinalFinish"); }
        public void UserItem_JumpSide() { _userItem.PostStateMachineEvent("jumpSide"); }
        public void UserItem_JumpSideFinish() { _userItem.PostStateMachineEvent("jumpSideFinish"); }
        public void UserItem_HideUnderMilestone() { _userItem.PostStateMachineEvent("hideUnderMilestone"); }
        public void UserItem_ShowUnderLevel() { _userItem.PostStateMachineEvent("showUnderLevel"); }
        public void UserItem_IdleUnderLevel() { _userItem.PostStateMachineEvent("idleUnderLevel"); }
        public void UserItem_HideUnderLevel() { _userItem.PostStateMachineEvent("hideUnderLevel"); }

        protected override void InitializeComponents() {
            this._userItem = this._sceneObject.FindById<ControlNode>("userItem");
            // The photo container is searched under userItem, not across the whole scene object.
            this._userPhotoContainer = this._userItem.FindById<ContainerNode>("userPhotoContainer");
            base.InitializeComponents();
        }
    }
}
