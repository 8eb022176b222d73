/*
 * Drives the shared room progress bar of the social lift feature and briefly shows the avatar of
 * whoever advanced it. Progress updates arrive over the event bus; updates from the current user,
 * and anything arriving while updates are pending, are queued until the slot publishes
 * "UpdateProgression", while other players' updates otherwise play at once. A reset from another
 * user or an overfull queue skips the animation and sets the bar directly. The last room state
 * received supplies avatar images, and on AddInitAnimationsEvent the bar is initialized from a
 * progress request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AnimationActions.StateMachine;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationActions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.AnimationActions.Image;
using Linq.Extras;
using SF.Common.Network;
using BRITEVEX.AnimationActions.Text;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class SocialRoomProgressComponent : SlotComponentBase
    {
        /// <summary>
        /// Scene node ids, each resolved on the reel scene in OnInitialize.
        /// </summary>
        private const string ProgressBarId = "progress_bar";
        private const string AvatarHolderId = "image";
        private const string AvatarToolTipId = "progress_item";
        private const string AvatarUserNameId = "user_name";
        private const string AvatarUserNameTxtId = "user_name_txt";

        /// <summary>
        /// Progress animations queue in one named channel, while the avatar tooltip uses its own so
        /// it can be stopped and restarted without touching progress.
        /// </summary>
        private const string UpdateProgressChannel = "UpdateRoomProgressChannel";
        private const string AvatarChannelId = "AvatarChannel";

        private readonly IEventBusService _eventBusService;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IChannelControllable _animationPlayer;
        private ProgressBarNode _progressBar;

        /// <summary>
        /// Last room state pushed over the bus; while it is null, no avatar is shown.
        /// </summary>
        private SocialLiftRoomStateDto _roomState;

        private ContainerNode _avatarHolder;

        private ControlNode _avatarTooltip;

        private ControlNode _avatarUserName;

        private BitmapTextNode _avatarUserNameTxt;

        /// <summary>
        /// ShowAvatarDuration is the delay between showing and hiding the avatar tooltip;
        /// ThresholdUpdateNotification is the Diff an update must exceed to show an avatar, so with
        /// its default 0 any positive Diff qualifies; UpdateProgressDuration is the length of the
        /// bar fill animation.
        /// </summary>
        public int ShowAvatarDuration = 1000;
        public int ThresholdUpdateNotification;
        public int UpdateProgressDuration = 500;
        private readonly string _currentUserId; 

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Shared by the bus handler and the UpdateProgression handler, so both lock on it.
        /// </summary>
        private readonly List<SocialRoomProgressUpdateDto> _postponedProgressUpdates = new List<SocialRoomProgressUpdateDto>();

        public SocialRoomProgressComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent,
            IGameSession gameSession,
            IWebImageLoader webImageLoader
        )
        {
            _eventBusService = eventBusService;
            _webImageLoader = webImageLoader;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _currentUserId = gameSession.UserId;
        }

        /// <summary>
        /// With 10, an update that finds 11 already queued clears the queue and sets the bar
        /// directly instead.
        /// </summary>
        public int PostponedUpdateSize = 10;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialRoomProgressUpdateDto>("BRITEVEX.SocialLift", "SocialRoomProgress",
                OnProgressUpdated));
            _subscriptions.Add(_eventBusService.SubscribeSimple("InternalSlot", "UpdateProgression", UpdatePostponedProgress));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialLiftRoomStateDto>("BRITEVEX.SocialLift", "SocialLiftRoomState", OnUpdateRoomState));
            // Published after the subscriptions are in place, so an answer on SocialLiftRoomState
            // can reach OnUpdateRoomState.
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift", "GetRoomState", new GetRoomStateDto { MachineId = this.GameId });

            _progressBar = Scenes.ReelScene.FindById<ProgressBarNode>(ProgressBarId);
            _avatarHolder = Scenes.ReelScene.FindById<ContainerNode>(AvatarHolderId);
            _avatarTooltip = Scenes.ReelScene.FindById<ControlNode>(AvatarToolTipId);
            _avatarUserName = Scenes.ReelScene.FindById<ControlNode>(AvatarUserNameId);
            _avatarUserNameTxt = Scenes.ReelScene.FindById<BitmapTextNode>(AvatarUserNameTxtId);
        }

        private void OnUpdateRoomState(SocialLiftRoomStateDto roomStateDto)
        {
            _roomState = roomStateDto;
        }

        private void UpdatePostponedProgress()
        {
            lock (this._postponedProgressUpdates)
            {
                if (this._postponedProgressUpdates.Any())
                {
                    // Only the current spin's part of the queue plays per UpdateProgression; later
                    // entries wait for the next one.
                    var updateProgressDto = this.ExtractCurrentSpinUpdates(this._postponedProgressUpdates);
                    this.PlayUpdateProgressAnimation(updateProgressDto);
                }
            }
        }

        /// <summary>
        /// Returns and removes the leading updates that belong to the current spin. With at most
        /// one current-player update the whole queue is taken; with more, everything before the
        /// last such update is taken. For [A, Me1, B, Me2, C] the last index is 3, so [A, Me1, B]
        /// play and [Me2, C] stay queued.
        /// </summary>
        private SocialRoomProgressUpdateDto[] ExtractCurrentSpinUpdates(List<SocialRoomProgressUpdateDto> progressUpdates)
        {
            var currentSpinUpdates = progressUpdates.ToArray();

            if (progressUpdates.Count(this.IsCurrentPlayerUpdate) > 1)
            {
               var currentIndex = progressUpdates.LastIndexOf(this.IsCurrentPlayerUpdate);
               currentSpinUpdates = progressUpdates.Take(currentIndex).ToArray();
            }
            
            progressUpdates.RemoveRange(0, currentSpinUpdates.Length);
            return currentSpinUpdates;
        }

        /// <summary>
        /// Current-user updates with zero progress do not count as spin boundaries.
        /// </summary>
        private bool IsCurrentPlayerUpdate(SocialRoomProgressUpdateDto dto)
        {
            return dto.UserId == this._currentUserId && dto.CurrentProgress > 0;
        }

        /// <summary>
        /// All updates become one SeriesAction appended to the progress channel, so they play in
        /// order after anything already queued there.
        /// </summary>
        private void PlayUpdateProgressAnimation(params SocialRoomProgressUpdateDto[] updates)
        {
            this._animationPlayer.AddInChannel(UpdateProgressChannel,
                new SeriesAction(updates.Select(this.UpdateRoomProgressAnimation).ToArray()));

            _animationPlayer.PlayChannel(UpdateProgressChannel);
        }

        private void OnProgressUpdated(SocialRoomProgressUpdateDto updateDto)
        {
            lock (this._postponedProgressUpdates)
            {
                // A zero-progress update from another user is treated as a room reset; one from
                // the current user is not.
                var isRoomStateReset = updateDto.CurrentProgress == 0 && updateDto.UserId != this._currentUserId;
                var isUpdateQueueOverflow = this._postponedProgressUpdates.Count > this.PostponedUpdateSize;
                var forceUpdate = isRoomStateReset || isUpdateQueueOverflow;

                if (forceUpdate)
                {
                    this.ForceUpdateProgress(updateDto);
                    return;
                }

                // Player updates must be synchronized.
                if (updateDto.UserId == this._currentUserId || this._postponedProgressUpdates.Any())
                {
                    // Once anything is queued, other players' updates queue behind it too, so
                    // their order relative to the current user's is kept.
                    this._postponedProgressUpdates.Add(updateDto);
                }
                else
                {
                    this.PlayUpdateProgressAnimation(updateDto);
                }
            }
        }

        private void ForceUpdateProgress(SocialRoomProgressUpdateDto updateDto)
        {
            this._animationPlayer.StopChannel(UpdateProgressChannel);
            // Pending animations and updates are dropped, and the bar jumps straight to the
            // update's CurrentProgress out of Size.
            this._progressBar.Numeric.SetValues(0, updateDto.CurrentProgress, updateDto.Size);
            this._postponedProgressUpdates.Clear();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // Started without awaiting; the value is applied through the progress channel once
                // the request completes.
                this.SetProgressInfo();
            }

            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            this._subscriptions.DisposeAll();
            base.OnDispose();
        }

        private async Task SetProgressInfo()
        {
            var progressInfo = await GetRoomProgressInfo();

            // A null response leaves the bar untouched.
            if (progressInfo == null)
            {
                return;
            }

            _animationPlayer.AddInChannel(UpdateProgressChannel, SetProgressInfoAnimation(progressInfo));
            _animationPlayer.PlayChannel(UpdateProgressChannel);
        }

        private AbstractIntervalAction SetProgressInfoAnimation(SocialRoomProgressUpdateDto progressDto)
        {
            // Wrapped in an action so the initial value is applied in order with any progress
            // animations already in the channel.
            return new FuncIntervalAction(() =>
            {
                _progressBar.Numeric.SetValues(0, progressDto.CurrentProgress, progressDto.Size);
            }, true);
        }

        private AbstractIntervalAction UpdateRoomProgressAnimation(SocialRoomProgressUpdateDto progressDto)
        {
            // Example: CurrentProgress 70, Diff 20, Size 100 with the default threshold shows the
            // avatar, sets the bar to 50, then animates it from 50 to 70. The fill animation is
            // skipped when CurrentProgress is 0.
            var animation = SeriesActionBuilder.CreateActionBuilder()
                .AddActionIf(
                    progressDto.Diff > ThresholdUpdateNotification,
                    new FuncIntervalAction(() => { ShowUserAvatar(progressDto); }, true))
                .AddAction(
                    new FuncIntervalAction(() =>
                        _progressBar.Numeric.SetValues(0, progressDto.CurrentProgress - progressDto.Diff,
                            progressDto.Size), true
                    ))
                .AddActionIf(
                    progressDto.CurrentProgress > 0,
                        new AnimateProgressBarValueAction(_progressBar,
                            progressDto.CurrentProgress - progressDto.Diff,
                            progressDto.CurrentProgress,
                            UpdateProgressDuration))
                .Build();

            return animation;
        }

        private void ShowUserAvatar(SocialRoomProgressUpdateDto progressDto)
        {
            // Workaround: Strictly check (GameEnvironment.SlotState.IsFreespins == true) due to SlotState receives updates sometime late than requried (due to async state trigger processing) and it may cause to possible invalid state processing. 
            if (progressDto.Diff <= 0 || GameEnvironment.SlotState.IsFreespins)
            {
                return;
            }

            // A user missing from the latest room state, or no room state yet, means no avatar.
            var userDto = this._roomState?.users.FirstOrDefault(u => u.userId == progressDto.UserId);

            if (userDto == null)
            {
                return;
            }

            // Stopping first lets a newer avatar replace one still on screen.
            this._animationPlayer.StopChannel(AvatarChannelId);
            _animationPlayer.AddInChannel(AvatarChannelId,
                BuildShowAvatarTooltipAnimation(userDto.image, progressDto.UserName, _currentUserId == progressDto.UserId));

            _animationPlayer.PlayChannel(AvatarChannelId);
        }

        private AbstractIntervalAction BuildShowAvatarTooltipAnimation(string imageUrl, string userName, bool isCurrentUser)
        {
            // The holder is emptied before loading, so it holds only the new image. The name text
            // is set only for other users, while the current user gets the "you" state. The
            // tooltip is put in "default" before "show_avatar", so each run starts from the same
            // state, and it is hidden after ShowAvatarDuration.
            var animation = SeriesActionBuilder.CreateActionBuilder()
                .AddAction(
                    new FuncIntervalAction(() => { _avatarHolder.RemoveAllChildren(); }, true))
                .AddAction(
                    new LoadImageAction(_avatarHolder, imageUrl, _webImageLoader))
                .AddAction(new ChangeStateAction(isCurrentUser ? "you" : "user", () => _avatarUserName.StateMachine))
                .AddActionIf(!isCurrentUser, new ChangeTextAction(userName ?? string.Empty, () => _avatarUserNameTxt))
                .AddAction(new ChangeStateAction("default", () => _avatarTooltip.StateMachine))
                .AddAction(new ChangeStateAction("show_avatar", () => _avatarTooltip.StateMachine))
                .AddAction(new DelayAction(ShowAvatarDuration))
                .AddAction(new ChangeStateAction("hide_avatar", () => _avatarTooltip.StateMachine))
                .Build();

            return animation;
        }


        private Task<SocialRoomProgressUpdateDto> GetRoomProgressInfo()
        {
            // StopToken is passed as the cancellation token; the reply supplies the bar's initial
            // value.
            return this._eventBusService.PublishRequestSafe<SocialRoomProgressUpdateDto>("BRITEVEX.SocialLift",
                "SocialRoomProgressRequest", UnitSerializable.Nothing, StopToken);
        }
    }
}
