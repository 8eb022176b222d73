/*
 * Subscribes to four messenger topics and turns their messages into events on this service:
 * availability with no payload, extra picks added, and goal progressed or achieved, which share
 * one handler. The constructor starts the subscriptions and does not wait for them, so no message
 * can arrive before the awaits finish. Progress messages are raised only for one package id, and
 * extra-picks models only when the builder returns something other than its Empty instance.
 * Dispose can run while subscribing is still pending, so a flag and a null check decide who
 * releases the tokens.
 */
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Messaging;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.PickGame.Model;
using BRITEVEX.PickGame.Model.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PickGame.Service
{
    public class PickGameMessagingService : IPickGameMessagingService, IDisposable
    {
        /// <summary>
        /// OnProgressUpdated compares each payload's packageId with this value, so only this
        /// package's goals reach ProgressUpdatedAction.
        /// </summary>
        private const string PickGamePackageId = "achievements_blasts";
        
        /// <summary>
        /// Topic names handed to the messenger; the two RuleEngine topics are both routed to
        /// OnProgressUpdated.
        /// </summary>
        private const string PickGameAvailable = "blastgames.blastGameAvailable";
        private const string ExtraPicksAdded = "blastgames.extraPicksAdded";
        private const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        private const string GoalAchievedMessage = "RuleEngine.GoalAchieved";

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly PickGameModelsBuilder _pickGameModelsBuilder;

        /// <summary>
        /// Stays null until all four subscriptions have completed; Dispose uses that null to tell
        /// whether it can release anything yet.
        /// </summary>
        private IDisposable[] _subscriptionTokens;
        private bool _disposed;

        /// <summary>
        /// Each event starts with an empty handler that outside code cannot remove, so the handlers
        /// call Invoke without a null check even when nobody listens.
        /// </summary>
        public event Action PickGameAvailableAction = () => { };
        public event Action<PickGameExtraPicksAddedMessageModel> ExtraPicksAddedAction = model => { };
        public event Action<PickGameProgressMessageModel> ProgressUpdatedAction = model => { };

        public PickGameMessagingService(ISlotomaniaMessagingService messagingService, PickGameModelsBuilder pickGameModelsBuilder)
        {
            _messagingService = messagingService;
            _pickGameModelsBuilder = pickGameModelsBuilder;

            // Returns at the first await, so the constructor finishes before any subscription
            // exists.
            SubscribeForProgressUpdatedMessages();
        }

        private async void SubscribeForProgressUpdatedMessages()
        {
            var pickGameAvailableSubscription =
                await _messagingService.Messenger.SubscribeEmptyMessage(PickGameAvailable, OnBlastGameAvailable);

            var extraPicksAddedSubscription = await _messagingService.Messenger.Subscribe<ExtraPicksAddedMessage>(
                ExtraPicksAdded,
                OnExtraPicksAdded, null, MessageReplayMode.Latest);

            var goalProgressedSubscription = await _messagingService.Messenger
                .Subscribe<PickGameProgressMessage>(GoalProgressMessage, OnProgressUpdated, null,
                    MessageReplayMode.Latest);

            var goalAchievedSubscription = await _messagingService.Messenger
                .Subscribe<PickGameProgressMessage>(GoalAchievedMessage, OnProgressUpdated, null,
                    MessageReplayMode.Latest);

            // Assigned in one step after every await, so the field is either null or holds all
            // four tokens.
            _subscriptionTokens = new[]
                {pickGameAvailableSubscription, extraPicksAddedSubscription, goalProgressedSubscription, goalAchievedSubscription};

            if (_disposed)
            {
                _subscriptionTokens.DisposeAll();
            }
        }

        private Task OnProgressUpdated(Message<PickGameProgressMessage> progressMessage)
        {
            // A message with a null payload is dropped without raising anything.
            var message = progressMessage.Payload;

            if (message != null)
            {
                if (message.packageId == PickGamePackageId)
                {
                    // Example: a GoalAchieved message with packageId "achievements_blasts" is
                    // built and raised exactly like a GoalProgressed one; any other packageId
                    // returns without raising.
                    ProgressUpdatedAction.Invoke(_pickGameModelsBuilder.BuildPickGameProgressMessageModel(message));
                }
            }

            return TaskUtils.CompletedTask;
        }

        private Task OnBlastGameAvailable()
        {
            PickGameAvailableAction.Invoke();

            return TaskUtils.CompletedTask;
        }

        private Task OnExtraPicksAdded(Message<ExtraPicksAddedMessage> extraPicksAddedMessage)
        {
            var pickGameExtraPicksAddedMessageModel =
                _pickGameModelsBuilder.BuildPickGameExtraPicksAddedMessageModel(extraPicksAddedMessage.Payload);

            // The comparison is by reference: only the Empty instance itself is suppressed, while
            // a different object with equal contents would still be raised.
            if (!ReferenceEquals(pickGameExtraPicksAddedMessageModel, PickGameExtraPicksAddedMessageModel.Empty))
            {
                ExtraPicksAddedAction.Invoke(pickGameExtraPicksAddedMessageModel);
            }

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// The flag is set before the null check, so a subscription that completes later sees it
        /// and disposes its own tokens.
        /// </summary>
        public void Dispose()
        {
            // Disposing before the subscriptions finish leaves the tokens null; they are disposed once subscribing completes.
            _disposed = true;
            if (_subscriptionTokens != null)
            {
                _subscriptionTokens.DisposeAll();
            }
        }
    }
}
