/*
 * Wraps the personal jackpots API and messaging for callers. GetPersonalJackpotsModel fetches a
 * jackpot state by key and pairs it with a type built from the current total bet.
 * AddSubscriberForUpdatePersonalJackpotsMessages subscribes to per-key update messages, and any
 * message with non-empty prize pools is forwarded through UpdatePersonalJackpotsAction.
 * Subscriptions live in one dictionary keyed by jackpot key, which RemoveSubscriberByKey and
 * Dispose both tear down.
 */
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.PersonalJackpots.API.Events;
using BRITEVEX.PersonalJackpots.Model;
using System;
using System.Threading.Tasks;
using SF.Common.Utils;
using Core.Utils;
using System.Collections.Generic;
using Monosyne.Ext;
using Messaging;
using Xl.Utils;
using SF.Common.Logging;
using Constants = BRITEVEX.Messaging.Constants;
using Logger = XLog.Logger;
using XLog.Helpers;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.PersonalJackpots.Service
{
    public class PersonalJackpotsService : IPersonalJackpotsService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PersonalJackpotsService));
        
        /// <summary>
        /// Message types are this prefix plus the jackpot key, so key "abc" subscribes to
        /// "chips.collecting.update.abc".
        /// </summary>
        private const string PrefixUpdatePersonalJackpotsMessageType = "chips.collecting.update.";

        /// <summary>
        /// Holds at most one subscription per jackpot key; a new subscription for a key replaces
        /// the old one and disposes it.
        /// </summary>
        private readonly Dictionary<string, IDisposable> _subscribers;
        private readonly IPersonalJackpotsApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISlotomaniaMessagingService _messagingService;

        /// <summary>
        /// Starting with a no-op handler lets OnReceivedUpdateData raise the event without a null
        /// check.
        /// </summary>
        public event Action<PersonalJackpotsPrizePoolsDto> UpdatePersonalJackpotsAction = dto => { };

        public PersonalJackpotsService(IPersonalJackpotsApi api, IExecutionStrategies executionStrategies, ISlotomaniaMessagingService messagingService)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            _subscribers = new Dictionary<string, IDisposable>();
        }

        public async Task<PersonalJackpotsModel> GetPersonalJackpotsModel(PersonalJackpotsData data)
        {
            // A null request still yields a model rather than null: it has no jackpot items and a
            // type built from 0.
            if (data == null)
            {
                Log.Error($"data can't be 'NULL'");
                return new PersonalJackpotsModel(new PersonalJackpotsInfoDto {jackpots = new PersonalJackpotItemDto[0]}, new PersonalJackpotsType(0));
            }

            // A NoResponseException from the API call is turned into the default value, null,
            // which the check below maps to a null result.
            var personalJackpotsInfoDto = await Exec.AsyncBlock
                (() => _api.GetPersonalJackpotsStateByKey(data.Key)).With(func =>
                        _executionStrategies.ReturnOnException<global::ApiCommunication.Network.NoResponseException, PersonalJackpotsInfoDto>(func,
                            default(PersonalJackpotsInfoDto)))
                    .Build();

            if (personalJackpotsInfoDto == null)
            {
                return null;
            }

            var result = new PersonalJackpotsModel(personalJackpotsInfoDto,
                new PersonalJackpotsType(data.CurrentTotalBet));
            return result;
        }

        public void Dispose()
        {
            foreach (var subscriber in _subscribers)
            {
                subscriber.Value.DisposeIfNotNull();
            }

            _subscribers.Clear();
        }

        /// <summary>
        /// This is async void, so callers cannot await the subscription, and the key is registered
        /// only after Subscribe completes.
        /// </summary>
        public async void AddSubscriberForUpdatePersonalJackpotsMessages(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }


            var messageDataType = PrefixUpdatePersonalJackpotsMessageType + key;
            var subscriber = await _messagingService.Messenger
                .Subscribe<PersonalJackpotsPrizePoolsDto>(messageDataType, OnReceivedUpdateData, replayMode: MessageReplayMode.LastAndPreRelease);

            // Removing after the await replaces any subscription made earlier for the same key,
            // instead of letting Dictionary.Add throw on a duplicate.
            RemoveSubscriberByKey(key);
            _subscribers.Add(key, subscriber);
        }

        public void RemoveSubscriberByKey(string key)
        {
            if (string.IsNullOrEmpty(key) || !_subscribers.ContainsKey(key))
            {
                return;
            }
            _subscribers[key].DisposeIfNotNull();
            _subscribers.Remove(key);
        }
        
        private Task OnReceivedUpdateData(Message<PersonalJackpotsPrizePoolsDto> response)
        {
            var message = response.Payload;
            // Messages with a null payload, null prize pools or zero pools are dropped without
            // raising the event.
            if (message != null && message.prizePools != null && message.prizePools.Length > 0)
            {
                Log.Info($"Received new message with updated prize pool values");
                UpdatePersonalJackpotsAction(message);
            }
            
            return TaskUtils.CompletedTask;
        }
    }
}
