/*
 * Receives clan status messages from the messaging service, turns them into models and keeps them
 * in an in-memory queue for the controller. Initialize subscribes to the ClanStatusMessage topic.
 * For each incoming payload, the status is converted and unknown statuses are discarded; then the
 * clan logo is fetched and a model is built, which AddMessage queues before raising
 * MessageReceived. Consumers read the oldest message, remove it once handled, and confirm it to
 * the server by id. Deinitialize, also called by Dispose, ends the subscription, and a generation
 * counter covers the case where it runs before subscribing has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Serializable;
using Messaging;
using Monosyne.Ext;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Clans.API.Interfaces.Model;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Lobby.Interface;
using BRITEVEX.Clans.Arena.Messages.Dto;
using BRITEVEX.Clans.Arena.Messages.Interface;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Models.FriendsClans;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Clans.Arena.Messages.Service
{
    public class ClanStatusMessagesService : IClanStatusMessagesService, IDisposable
    {
        private const string ClanStatusMessage = "clans-service.joinPrivateClan";

        private static readonly Logger Log = LogManager.Default.GetLogger("ClanStatusMessagesService");

        public event Action MessageReceived = () => { };

        private readonly IRenvatraMessagingService _messagingService;        
        private readonly IClanDtoEnumConverter _clanDtoEnumConverter;
        private readonly IClanLogoService _logoService;
        private readonly IClansModelBuilder _modelBuilder;
        private readonly IEventBusPublisher _eventBus;
        private readonly IClanStatusMessagesApi _clanStatusMessagesApi;
        private readonly IExecutionStrategies _executionStrategies;

        /// <summary>
        /// Queue in arrival order. GetMessage returns the first entry, and entries leave only
        /// through RemoveMessage.
        /// </summary>
        private readonly List<ClanStatusMessageModel> _messages = new List<ClanStatusMessageModel>();
        private IDisposable _subscriptionToken;
        /// <summary>
        /// Deinitialize increments this counter, and Subscribe compares it with the value it
        /// captured before its await.
        /// </summary>
        private int _subscriptionGeneration;

        public ClanStatusMessagesService(IRenvatraMessagingService messagingService, IClanDtoEnumConverter clanDtoEnumConverter,
            IClanLogoService logoService, IClansModelBuilder modelBuilder, IEventBusPublisher eventBus, IClanStatusMessagesApi clanStatusMessagesApi, IExecutionStrategies executionStrategies)
        {
            _messagingService = messagingService;            
            _clanDtoEnumConverter = clanDtoEnumConverter;
            _logoService = logoService;
            _modelBuilder = modelBuilder;
            _eventBus = eventBus;
            _clanStatusMessagesApi = clanStatusMessagesApi;
            _executionStrategies = executionStrategies;
        }

        public void Initialize()
        {
            Log.Info("Clans: Initialize ClanStatusMessagesService");
            Subscribe();
        }

        /// <summary>
        /// This is async void, so the token is stored only once the subscription completes. If
        /// Deinitialize runs earlier, the completed subscription is disposed at once.
        /// </summary>
        private async void Subscribe()
        {
            var generation = _subscriptionGeneration;
            var token = await _messagingService.Messenger.Subscribe<ClanStatusMessageDto>(
                ClanStatusMessage, HandleClanStatusMessage);
            // Example: Subscribe captures 0, then Deinitialize raises the counter to 1 before the
            // await completes. The check fails, so the token is disposed instead of stored.
            if (generation != _subscriptionGeneration)
            {
                token.DisposeIfNotNull();
                return;
            }
            _subscriptionToken = token;
        }

        protected async Task HandleClanStatusMessage(Message<ClanStatusMessageDto> message)
        {
            var messageDto = message.Payload;
            var messageType = _clanDtoEnumConverter.ConvertToClanStatusMessageType(messageDto.userClanStatus);

            // Unknown statuses stop here, before any logo request, so they never enter the queue.
            if (messageType == ClanStatusMessageType.Unknown)
            {
                Log.Info("Clans: ClanStatusMessagesService received unknown ClanStatusMessageType");
                return;
            }

            var clanLogo = await _logoService.GetLogoModel(messageDto.avatarId);
            var clanMessage = _modelBuilder.BuildClanStatusMessageModel(
                messageDto.uniqueId, messageDto.clanId, messageType, messageDto.clanName, clanLogo);

            AddMessage(clanMessage);
        }

        private void AddMessage(ClanStatusMessageModel message)
        {
            // Duplicates are matched by clan name and type, not by UniqueId. While a Kicked
            // message for clan "A" is queued, a second Kicked message for "A" is dropped without
            // an event, but a Rejected one for "A" is added.
            var sameMessage = _messages.FirstOrDefault(m =>
                m.ClanName == message.ClanName &&
                m.ClanStatusMessageType == message.ClanStatusMessageType);

            if (message != ClanStatusMessageModel.Empty && sameMessage == null)
            {
                _messages.Add(message);
                NotifyMessagesCounterIfNeeded(message);
                MessageReceived();
            }
        }

        /// <summary>
        /// Only Kicked messages publish UserLeftClan, with the clan id, on the event bus. This
        /// happens when the message is queued, not when it is shown.
        /// </summary>
        private void NotifyMessagesCounterIfNeeded(ClanStatusMessageModel message)
        {
            if (message.ClanStatusMessageType == ClanStatusMessageType.Kicked)
                _eventBus.SerializeAndPublish("BRITEVEX.Clans", "UserLeftClan", new UserLeftClanDto
                {
                    ClanId = message.ClanId
                });
        }
        
        public bool HasAnyMessage => _messages.Any();

        public bool HasApprovedMessage => _messages.Any(message => 
            message.ClanStatusMessageType == ClanStatusMessageType.Approved);

        /// <summary>
        /// Returns the oldest queued message without removing it, or Empty when the queue is empty.
        /// </summary>
        public ClanStatusMessageModel GetMessage()
        {
            if (!HasAnyMessage)
            {
                return ClanStatusMessageModel.Empty;
            }

            return _messages.First();
        }

        /// <summary>
        /// Returns the oldest Approved message, skipping other types, or Empty when none is queued.
        /// </summary>
        public ClanStatusMessageModel GetApprovedMessage()
        {
            if (!HasApprovedMessage)
            {
                return ClanStatusMessageModel.Empty;
            }

            return _messages.First(message =>
                message.ClanStatusMessageType == ClanStatusMessageType.Approved);
        }

        /// <summary>
        /// Removal is by reference. A message that is not in the queue, including Empty, is only
        /// logged.
        /// </summary>
        public void RemoveMessage(ClanStatusMessageModel messageToRemove)
        {
            if (_messages.Contains(messageToRemove))
            {
                _messages.Remove(messageToRemove);
            }
            else
            {
                Log.Error($"Can not remove message id={messageToRemove.UniqueId}. Message absent in list");
            }
        }

        /// <summary>
        /// The execution strategy turns recoverable exceptions from the API call into Error, which
        /// is then logged. The queue is not touched in either case.
        /// </summary>
        public async Task ConfirmMessage(string uniqueId)
        {
            var executionRes = await Exec.AsyncBlock(async () =>
            {
                await _clanStatusMessagesApi.ConfirmMessage(uniqueId);
                return ExecutionResult.Ok;
            }).With(func => _executionStrategies.ReturnOnRecoverableException(func, ExecutionResult.Error))
                .Build();
            if (executionRes == ExecutionResult.Error)
            {
                Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api, $"Clans: Clan status message {uniqueId} wasn't confirmed. The response returned an error");
            }
            else
            {
                Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, $"Clans: Clan status message {uniqueId} was confirmed");
            }
        }

        /// <summary>
        /// Each call increments the generation, and the token is cleared after disposal, so a
        /// repeated call disposes nothing. Queued messages are kept.
        /// </summary>
        public void Deinitialize()
        {
            Log.Info("Clans: Deinitialize ClanStatusMessagesService");
            _subscriptionGeneration++;
            _subscriptionToken.DisposeIfNotNull();
            _subscriptionToken = null;
        }

        public void Dispose()
        {
            Deinitialize();
        }
    }
}
