/*
 * Collects clan chest eligibility notifications pushed over messaging. It subscribes to the
 * "clan.chests.eligible" type when constructed and turns each payload into a model through the
 * builder. Non-empty models go into an in-memory list that holds at most one model per event id.
 * After each non-empty model the service raises ReceivedNewMessage, even when the list kept an
 * earlier model with the same event id. Consumers check HasMessages and drain the list with
 * GetAndClearMessageCache, and both list changes are guarded to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Src.Utils;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Dto;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Model;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.Service
{
    public class ClanChestsEligibilityMessageService : IClanChestsEligibilityMessageService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChestsEligibilityMessageService));
        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check when nobody
        /// listens.
        /// </summary>
        public event Action ReceivedNewMessage = delegate {  };
        
        private const string ClanEligibilityNotificationMessageType = "clan.chests.eligible";
        
        /// <summary>
        /// Accepted models in arrival order; no two share an EventId because AddMessageToCache
        /// drops repeats.
        /// </summary>
        private readonly List<ClanChestsEligibilityModel> _messagingEventsCache = new List<ClanChestsEligibilityModel>();
        
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IClanChestsEligibilityModelBuilder _modelBuilder;
        /// <summary>
        /// Stays null until the awaited subscription in Subscribe returns.
        /// </summary>
        private IDisposable _subscriptionToken;
        private bool _disposed;

        public ClanChestsEligibilityMessageService(ISlotomaniaMessagingService messagingService,
            IClanChestsEligibilityModelBuilder modelBuilder)
        {
            _messagingService = messagingService;
            _modelBuilder = modelBuilder;
            // Not awaited: the subscription finishes later, so Dispose called before that releases
            // the token once it arrives.
            Subscribe();
        }

        private async Task Subscribe()
        {
            _subscriptionToken = await _messagingService.Messenger.Subscribe<ClanChestsEligibilityDto>(ClanEligibilityNotificationMessageType, HandleNewMessage);
            if (_disposed) _subscriptionToken?.Dispose();
        }

        /// <summary>
        /// Runs once per received message; an Empty model is logged and dropped without raising
        /// ReceivedNewMessage.
        /// </summary>
        private Task HandleNewMessage(Message<ClanChestsEligibilityDto> info)
        {
            var model = _modelBuilder.Build(info.Payload);
            if (model == ClanChestsEligibilityModel.Empty)
            {
                Log.Error("ClanChestsEligibilityModel is Empty. Skipping message", null);
                return Task.CompletedTask;
            }
            
            AddMessageToCache(model);
            ReceivedNewMessage();
            return Task.CompletedTask;
        }

        public bool HasMessages => _messagingEventsCache.Count > 0;

        public void AddMessageToCache(ClanChestsEligibilityModel model)
        {
            if (model == ClanChestsEligibilityModel.Empty)
            {
                return;
            }
            // The thread check comes after the Empty test, so passing Empty returns before the
            // guard is reached.
            Guard.EnsureThread(Guard.ThreadType.Main);
            // Example: with a model for event "a" cached, a second model for "a" is logged and
            // dropped, and the count stays 1.
            if (_messagingEventsCache.Any(m => m.EventId == model.EventId))
            {
                Log.Warn("Messaging cache already has this eventId id = " + model.EventId, null);
                return;
            }
            _messagingEventsCache.Add(model);
        }

        public ClanChestsEligibilityModel[] GetAndClearMessageCache()
        {
            // The array is copied before the clear, so it keeps the models while the list empties;
            // an empty cache yields a zero-length array.
            var beforeClear = _messagingEventsCache.ToArray();
            Guard.EnsureThread(Guard.ThreadType.Main);
            _messagingEventsCache.Clear();
            return beforeClear;
        }

        public void Dispose()
        {
            // The flag is set first so that a Subscribe still awaiting its token disposes that
            // token itself once it arrives.
            _disposed = true;
            _subscriptionToken?.Dispose();
        }
    }
}
