/*
 * Builds and updates the social lift user panel for a slot machine, with one SocialLiftUserItem
 * per holder node found in the scene, fed by event bus messages. OnInitialize requests the bubble
 * asset. OnStartAsync then creates the items, wraps them in a repository, subscribes to room
 * state, win, emoji, on-fire and special signal messages, and asks for the room state. Room state
 * decides which user sits at which position, and every other message finds that user's item by id
 * and forwards to it. OnDispose disposes all subscriptions, which are held in one list.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using ContentSystem;
    using Machines.UI;
    using SF.Common.Dto;
    using SF.Common.Logging;
    using global::EventBus;
    using global::EventBus.Events;
    using global::EventBus.Extensions;
    using global::EventBus.Serializable;
    using Machines.Contracts;
    using BRITEVEX.Machines.Controllers;
    using SF.Common.Network;
    using BRITEVEX.Contracts.Session;
    using SF.Common.View;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using RemoteResourcesExtensions.Assets;
    using Monosyne.Tools;
    using Monosyne.Utils;
    using XLog;
    using BRITEVEX.Chips.Api.Service;

    public class SocialLiftUserPanelComponent :
        SlotComponentBase, IAsyncableStart
    {
        /// <summary>
        /// Expression-bodied, so the logger is fetched from LogManager on every access.
        /// </summary>
        private XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(SocialLiftUserPanelComponent));

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly WebImageLoader _webImageLoader;
        private readonly IEventBusService _eventBusService;
        private readonly IContentProvider _contentProvider;
        private SocialLiftUserPanelItemsRepository userItemsRepository;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Chooses which view type and factory build the bubbles; it must be set before
        /// OnStartAsync, which reads it while creating items.
        /// </summary>
        public bool InternalBubble = false;

        public SocialLiftUserPanelComponent(IRemoteAssetsHandler assetsHandler, IUIFactory uiFactory, IGameSession gameSession, WebImageLoader webImageLoader, IEventBusService eventBusService, IContentProvider contentProvider, IChipsService chipsService)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _webImageLoader = webImageLoader;
            _eventBusService = eventBusService;
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Async void, so callers cannot await the asset request, and a failed load is only logged.
        /// </summary>
        protected override async void OnInitialize()
        {
            base.OnInitialize();
            var result = await _assetsHandler.RequestAndWait("social_lift_slot_character_bubble", DisposeToken);
            if (!result)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift slot character bubble asset wasn't loaded");
            }
        }

        public async Task<Unit> OnStartAsync(CancellationToken token)
        {
            // The repository is built before any subscription, so no handler can run with it
            // unset.
            userItemsRepository = await CreateUserItemsRepository();
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialLiftRoomStateDto>(
                "BRITEVEX.SocialLift", "SocialLiftRoomState", UpdateUserPanelStateHandler));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<BigMegaWinOccurredDto>(
                "BRITEVEX.SocialLift", "BigMegaWinOccurredOverall", OnBigMegaWinNotification));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<EmojiReceivedDto>(
                "BRITEVEX.SocialLift", "EmojiReceived", OnEmojiReceived));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<OnFireLevelChangedDto>(
                "BRITEVEX.SocialLift", "OnFireLevelChanged", OnFireLevelChanged));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines", "BigMegaWinPopupShown", OnBigMegaWinPopupShown));
            // Published only after the room state handler is subscribed, so the reply can be
            // handled; GameId identifies this machine.
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift", "GetRoomState", new GetRoomStateDto(){MachineId = GameId});
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SpecialSignalData>(
                "BRITEVEX.SlotSnakes", "SpecialSignal", OnSpecialSignal));
            return Unit.Nothing;
        }

        private void OnSpecialSignal(SpecialSignalData data)
        {
            // Unknown user ids are logged and ignored, as in the win and emoji handlers.
            var item = userItemsRepository.GetUserItemByUserId(data.userId);
            if (item == null)
            {
                Log.Error("There are no user with this userId: " + data.userId);
                return;
            }
            item.ShowSpecialSignal();
        }

        private void OnBigMegaWinPopupShown()
        {
            // The ids come from the same dictionary that the lookup uses, so each lookup finds an
            // item; this releases any deferred own-user fire animations.
            string[] userIds = userItemsRepository.GetUserIdsFromAssociatedItems();
            foreach (var userId in userIds)
            {
                userItemsRepository.GetUserItemByUserId(userId).ShowPostponedAnimations();
            }
        }

        private void OnFireLevelChanged(OnFireLevelChangedDto fireLevelChangedDto)
        {
            var item = userItemsRepository.GetUserItemByUserId(fireLevelChangedDto.UserId);
            if (item == null)
            {
                // An unknown user dropping to level 0 is ignored silently; only a nonzero level
                // for an unknown user is logged.
                if (fireLevelChangedDto.Level != 0)
                {
                    Log.Error("There are no user with this userId: " + fireLevelChangedDto.UserId);
                    return;
                }
                return;
            }
            item.SetOnFireLevel(fireLevelChangedDto.Level);
        }

        private void OnBigMegaWinNotification(BigMegaWinOccurredDto bigMegaWinDto)
        {
            var item = userItemsRepository.GetUserItemByUserId(bigMegaWinDto.UserId);
            if (item == null)
            {
                Log.Error("There are no user with this userId: " + bigMegaWinDto.UserId);
                return;
            }
            item.ShowBigMegaWin(bigMegaWinDto.WinType);
        }

        private void OnEmojiReceived(EmojiReceivedDto emojiDto)
        {
            var item = userItemsRepository.GetUserItemByUserId(emojiDto.UserId);
            if (item == null)
            {
                Log.Error("There are no user with this userId: " + emojiDto.UserId);
                return;
            }
            item.ShowEmoji(emojiDto.Url, emojiDto.DisplayPeriodMs);
        }

        private async Task<SocialLiftUserPanelItemsRepository> CreateUserItemsRepository()
        {
            List<SocialLiftUserItem> usersArr = new List<SocialLiftUserItem>();
            // Scans holder_item_0, holder_item_1 and so on until a holder is missing or a view
            // fails to be created; for example, holders 0 to 3 give four items for positions 0 to
            // 3.
            for (int i = 0; i < int.MaxValue; i++)
            {
                var userItemViewHolder = GameEnvironment.RootScene.FindById<ControlNode>($"holder_{"item"}_{i}");
                if (userItemViewHolder == null)
                {
                    break;
                }
                SocialLiftUserItemView userItemView;

                // Internal bubbles come from MachinesUIFactory, and all others from the injected
                // UI factory.
                if (InternalBubble == false)
                {
                    userItemView =
                        await _uiFactory.CreateAndInitializeAsync<SocialLiftUserItemView>(DisposeToken);
                }
                else
                {
                    userItemView =
                        await MachinesUIFactory.CreateAndInitializeAsync<SocialLiftUserItemInternalView>(DisposeToken);
                }
                
                if (userItemView == null)
                {
                    break;
                }
                
                if (InternalBubble == false)
                {
                    // Only the non-internal view copies the game view's scale.
                    userItemView.TransformModel.Scale = GameViewContext.View.TransformModel.Scale;
                }
 
                userItemViewHolder.AddChild(userItemView);
                // Items are added in holder index order, so an item's array index is the position
                // id that room state uses.
                SocialLiftUserItem userItem = new SocialLiftUserItem(_contentProvider, _webImageLoader, userItemView);
                usersArr.Add(userItem);
            }
            return new SocialLiftUserPanelItemsRepository(usersArr.ToArray());
        }

        private void UpdateUserPanelStateHandler(SocialLiftRoomStateDto socialLiftRoomStateModel)
        {
            // Snapshot of ids taken before any removal; it is used below to decide who is new.
            var associateUsersIds = userItemsRepository.GetUserIdsFromAssociatedItems();
            var updateUsersIds = socialLiftRoomStateModel.users.Select(u => u.userId).ToArray();
            // Example: if a and b are associated and the incoming state lists b and c, then a is
            // cleared and unassociated, c is placed at its position, and b is left as it was.
            var removedUsersIds = associateUsersIds.Except(updateUsersIds).ToArray();
            foreach (var removedUserId in removedUsersIds)
            {
                userItemsRepository.RemoveAssociateForUserId(removedUserId);
            }
            foreach (var userState in socialLiftRoomStateModel.users)
            {
                // Only newly seen users are set up; items of users already associated keep the
                // state from earlier messages.
                if (!associateUsersIds.Contains(userState.userId))
                {
                    var userItem = userItemsRepository.AssociateUserAtPosition(userState.userId, userState.positionId);
                    // Null when positionId is at or past the number of holders; that user then has
                    // no item, and later messages for them are logged as unknown.
                    if (userItem != null)
                    {
                        userItem.SetOwner(userState.isCurrentUser);
                        userItem.UpdateBorder();
                        userItem.SetAvatar(userState.image);
                        // Uses the static level because the user is only now appearing in the
                        // panel.
                        userItem.SetOnFireLevelImmediately(userState.onFireLevel);
                    }
                }
            }
        }

        protected override void OnDispose()
        {
            // Each subscription is disposed, and the list is then emptied so a second dispose has
            // nothing left to release.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
