/*
 * Turns step-completed messages from the messaging service into completed-step models and passes
 * them to listeners. The constructor starts the subscription to the "missions.StepCompleted" topic
 * without waiting for it to finish. Each received payload goes through the model builder, and the
 * result goes synchronously to every StepCompletedEvent handler before the message handler
 * returns. Dispose marks the service disposed and releases the subscription token, and the pending
 * subscription reads the same _disposed flag when it completes.
 */
#region

using System;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.Messaging;
using XLog;

#endregion

namespace BRITEVEX.Adventures.Service
{
    public class AdventuresMapProgressService : IDisposable
    {
        /// <summary>
        /// Starts with an empty handler, so the Invoke in OnStepCompleted needs no null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action<AdventureCompletedStepModel> StepCompletedEvent = a => { };

        private const string StepCompletedMessage = "missions.StepCompleted";

        private readonly IRenvatraMessagingService _messagingService;
        private readonly BRITEVEX.Adventures.Model.AdventuresModelBuilder _adventuresModelBuilder;

        private IDisposable _stepCompletedToken;
        private bool _disposed;
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresMapProgressService");

        public AdventuresMapProgressService(IRenvatraMessagingService messagingService,
                                            BRITEVEX.Adventures.Model.AdventuresModelBuilder adventuresModelBuilder)
        {
            _messagingService           = messagingService;
            _adventuresModelBuilder = adventuresModelBuilder;

            SubscribeForAdventureMessages();
        }

        public void Dispose() { _disposed = true; _stepCompletedToken.DisposeIfNotNull(); }

        /// <summary>
        /// This is async void, so the constructor cannot await it, and an exception thrown by
        /// Subscribe does not reach the constructor's caller.
        /// </summary>
        private async void SubscribeForAdventureMessages()
        {
            Log.Info("Subsribe on Adventure Map Messages");

            // The token arrives only after the await, so a Dispose called before the subscription
            // completes finds it null; that subscription is then released here.
            _stepCompletedToken = await _messagingService.Messenger.Subscribe<AdventureStepCompleteMessage>(
                StepCompletedMessage, OnStepCompleted);
            if (_disposed)
            {
                _stepCompletedToken.DisposeIfNotNull();
            }
        }
             
        private Task OnStepCompleted(global::Messaging.Message<AdventureStepCompleteMessage> adventureStepCompletedMessage)
        {
            Log.Info("Adventure Step Completed message received");

            var model = _adventuresModelBuilder.BuildCompletedStepModel(adventureStepCompletedMessage.Payload);
            StepCompletedEvent.Invoke(model);
            return TaskUtils.CompletedTask;
        }
    }
}
