/*
 * Listens on the messaging service for goal progress, goal achievement, step completion and
 * power-up reward topics, and turns them into the three C# events that views subscribe to. The
 * constructor starts the subscriptions through an async void method, so it returns before the
 * messenger has confirmed them. Messages can only arrive once each awaited Subscribe finishes.
 * Progress and step messages are checked against the mission info the adventure service returns at
 * that moment, so those events fire only for the step currently active. Dispose and the pending
 * subscriptions share _subscriptionTokens and _disposed, which lets a token that arrives late be
 * released instead of kept.
 */
using System;
using System.Collections.Generic;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Analytics;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Adventures.Controller.Machines
{
    public class AdventuresProgressService : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresProgressService");

        /// <summary>
        /// Each event starts with an empty handler, so the handlers below can raise it without a
        /// null check even when nothing has subscribed.
        /// </summary>
        public event Action<AdventureStepProgressModel> ProgressUpdatedEvent = a => { };
        public event Action StepCompletedEvent = () => { };
        public event Action PowerUpReceived = () => { };

        private const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        private const string GoalAchievedMessage = "RuleEngine.GoalAchieved";
        private const string StepCompletedMessage = "missions.StepCompleted";
        private const string PowerUpRewardMessage = "missions.PowerUpReward";

        private readonly RenvatraAnalytics _renvatraAnalytics;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly IAdventuresService _adventureService;
        private readonly AdventuresModelBuilder _adventuresModelBuilder;

        /// <summary>
        /// Created at the start of SubscribeForAdventureMessages, before its first await, so the
        /// list already exists by the time the constructor returns and Dispose can be called.
        /// </summary>
        private List<IDisposable> _subscriptionTokens;
        private AdventureStepCompleteMessage _adventureStepCompleteMessage;
        private bool _disposed;

        public AdventuresProgressService(IRenvatraMessagingService messagingService,
            IAdventuresService adventureService,
            RenvatraAnalytics renvatraAnalytics,
            AdventuresModelBuilder adventuresModelBuilder)
        {
            _messagingService = messagingService;
            _adventureService = adventureService;
            _renvatraAnalytics = renvatraAnalytics;
            _adventuresModelBuilder = adventuresModelBuilder;
            SubscribeForAdventureMessages();
        }

        public void Dispose()
        {
            // Disposes the tokens added so far. Tokens that arrive after a Dispose during
            // subscription are disposed as soon as they are received.
            _disposed = true;
            _subscriptionTokens.DisposeAll();
        }

        private async void SubscribeForAdventureMessages()
        {
            Log.Info("Subscribe on Adventure Messages");
            _subscriptionTokens = new List<IDisposable>();

            // Subscriptions are made one at a time in this order. Both rule-engine topics feed the
            // same handler, so an achieved goal reaches listeners as one more progress update.
            await AddToken<AdventureProgressMessage>(GoalProgressMessage, OnProgressUpdate);
            await AddToken<AdventureProgressMessage>(GoalAchievedMessage, OnProgressUpdate);
            await AddToken<AdventureStepCompleteMessage>(StepCompletedMessage, OnStepCompleted);
            await AddToken<AdventurePowerUpRewardMessage>(PowerUpRewardMessage, OnPowerUpRewardReceived);
        }

        /// <summary>
        /// Subscribes one handler to one topic name and keeps the returned token; despite the
        /// parameter names it serves every topic above, not just step completion.
        /// </summary>
        private async System.Threading.Tasks.Task AddToken<T>(string stepCompletedMessage,
            Func<Message<T>, System.Threading.Tasks.Task> onStepCompleted)
        {
            var subscriptionToken = await _messagingService.Messenger.Subscribe(stepCompletedMessage,
                onStepCompleted);

            if (_disposed)
            {
                subscriptionToken.Dispose();
                return;
            }

            _subscriptionTokens.Add(subscriptionToken);
        }

        private System.Threading.Tasks.Task OnProgressUpdate(Message<AdventureProgressMessage> adventureProgressMessage)
        {
            var payload = adventureProgressMessage.Payload;
            Log.Info($"Progress update received: {payload.userState.progress}/{payload.goal.target}, rule id={payload.ruleId}");

            // The goal's machine id decides relevance: a progress message for any other step's
            // machine is logged above but raises no event.
            if (GetActiveMissionFullInfo().IsCurrentStepAccordingMachineId(payload.goal.machineId))
            {
                AdventureStepProgressModel stepModel =
                    _adventuresModelBuilder.BuildAdventureStepProgressModel(adventureProgressMessage.Payload);
                ProgressUpdatedEvent(stepModel);
            }

            // Handling is synchronous, so a finished task is handed back to the messenger.
            return TaskUtils.CompletedTask;
        }

        private System.Threading.Tasks.Task OnStepCompleted(Message<AdventureStepCompleteMessage> adventureStepCompletedMessage)
        {
            var payload = adventureStepCompletedMessage.Payload;
            // Only a completion for the current step is kept and announced; completions for other
            // steps are dropped silently.
            if (GetActiveMissionFullInfo().IsCurrentStep(payload.stepId))
            {
                _adventureStepCompleteMessage = payload;
                StepCompletedEvent();
            }

            return TaskUtils.CompletedTask;
        }

        private System.Threading.Tasks.Task OnPowerUpRewardReceived(Message<AdventurePowerUpRewardMessage> powerUpRewardMessage)
        {
            // Power-up rewards are not matched against the active mission; every such message
            // raises the event.
            PowerUpReceived();
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Fetched anew on each message instead of being stored, so every check uses whatever the
        /// adventure service returns at that moment.
        /// </summary>
        private MissionFullInfoModel GetActiveMissionFullInfo()
        {
            return _adventureService.GetAdventureMapCachedInfo();
        }
    }
}
