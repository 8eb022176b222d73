/*
 * Turns hidden-object progress messages from the messaging service into ProgressUpdated events
 * that carry item models. The constructor starts an async subscription to the goal-progress and
 * goal-achieved topics. Each handler maps the payload's items to models and sets IsFound from the
 * ids held in HiddenObjectSettings. Dispose sets a flag that the subscription code checks after
 * each await, so tokens obtained after disposal are released at once instead of being kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messaging;
using BRITEVEX.Messaging;
using Monosyne.Ext;
using BRITEVEX.HiddenObject.Api.Dto;
using BRITEVEX.HiddenObject.Model;
using XLog;

namespace BRITEVEX.HiddenObject.Common
{
    /// <summary>
    /// Provides information about hidden objects progress
    /// </summary>
    public class HiddenObjectProgressMessagingService : IDisposable
    {
        public const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        public const string GoalAchievedMessage = "hidden-objects.achieved";
        public const string MessagePackageId = "hidden-objects";

        private readonly BRITEVEX.Messaging.ISlotomaniaMessagingService _messagingService;
        private readonly HiddenObjectSettings _hiddenObjectSettings;
        /// <summary>
        /// Stays null until both subscriptions finish, so a Dispose that runs earlier relies on the
        /// _disposed flag instead.
        /// </summary>
        private IDisposable[] _messengerSubscriptionTokens;
        private bool _disposed;

        /// <summary>
        /// Starts with an empty handler, so raising it without outside subscribers does not throw.
        /// </summary>
        public event Action<IReadOnlyCollection<HiddenObjectMachineItemModel>> ProgressUpdated = _ => { };

        public HiddenObjectProgressMessagingService(BRITEVEX.Messaging.ISlotomaniaMessagingService messagingService, HiddenObjectSettings hiddenObjectSettings)
        {
            _messagingService = messagingService;
            _hiddenObjectSettings = hiddenObjectSettings;
            InitMessaging();
        }

        /// <summary>
        /// The constructor does not wait for this, so the subscriptions may be in place only after
        /// construction returns.
        /// </summary>
        private async void InitMessaging()
        {
            IDisposable progressSubscriptionToken = await _messagingService.Messenger.Subscribe<HiddenObjectProgressMessage>(GoalProgressMessage, HandleRuleEngineMessages);
            // Checked after each await because Dispose may have run meanwhile; the token is
            // disposed here because Dispose found no array to clean up.
            if (_disposed)
            {
                progressSubscriptionToken?.Dispose();
                return;
            }
            IDisposable achievedSubscriptionToken = await _messagingService.Messenger.Subscribe<HiddenObjectAchievedMessage>(GoalAchievedMessage, HandleAchievedMessage);
            if (_disposed)
            {
                progressSubscriptionToken?.Dispose();
                achievedSubscriptionToken?.Dispose();
                return;
            }
            _messengerSubscriptionTokens = new IDisposable[] {progressSubscriptionToken, achievedSubscriptionToken};
        }

        private Task HandleRuleEngineMessages(Message<HiddenObjectProgressMessage> message)
        {
            HiddenObjectProgressMessage progressMessage = message.Payload;
            // Progress messages for other packages arrive on the same topic and are only logged.
            if (progressMessage.packageId != MessagePackageId)
            {
                Log.Info($"Messages type = {GoalProgressMessage}, rule id = {progressMessage.ruleId} was ignore. PackageId = {progressMessage.packageId}. It is not {MessagePackageId}.");
                return Task.CompletedTask;
            }

            // A payload with no user state or no item list is dropped without raising the event.
            if (progressMessage.userState?.itemsToCollect == null)
            {
                return Task.CompletedTask;
            }

            HandleProgressChanged(progressMessage.userState.itemsToCollect);
            return Task.CompletedTask;
        }

        private Task HandleAchievedMessage(Message<HiddenObjectAchievedMessage> message)
        {
            HandleProgressChanged(message.Payload.itemsToCollect);
            return Task.CompletedTask;
        }

        private void HandleProgressChanged(List<HiddenObjectItemProgress> itemProgresses)
        {
            // IsFound comes from the settings' current found ids, not from the message; for
            // example, an item with id "a" counts as found only if "a" was in the last array
            // passed to UpdateFoundItems.
            var items = itemProgresses.Select(i => new HiddenObjectMachineItemModel {IsCollected = i.collected, Id = i.id, IsFound = _hiddenObjectSettings.FoundItemsIds.Contains(i.id)}).ToList();
            ProgressUpdated(items);
        }

        public void Dispose()
        {
            // Set first so that an in-flight InitMessaging disposes its tokens instead of storing
            // them.
            _disposed = true;
            _messengerSubscriptionTokens?.DisposeAll();
        }

        #region Data

        private static readonly Logger Log = LogManager.Default.GetLogger("HiddenObjectProgressMessagingService");

        #endregion
    }
}
