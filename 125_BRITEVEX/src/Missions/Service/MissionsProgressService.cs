/*
 * Listens on the messaging service for rule-engine goal-progressed and goal-achieved messages. It
 * converts each payload to a RuleProgressModel through the models builder and raises the matching
 * event. The constructor starts the subscriptions without awaiting them, so events can begin
 * arriving some time after construction, and a subscription failure is only logged. Subscription
 * tokens are collected in one list and disposed together.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Utils;
using Messaging;
using BRITEVEX.Contracts.Logging;
using BRITEVEX.Missions.API;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.API.Service;
using BRITEVEX.Missions.Builder;
using BRITEVEX.Missions.Dto;
using BRITEVEX.Messaging;
using Monosyne.Ext;

namespace BRITEVEX.Missions.Service
{
	internal class MissionsProgressService : DisposableType, IMissionsProgressService
	{
		private const string GoalProgressMessage = "RuleEngine.GoalProgressed";
		private const string GoalAchievedMessage = "RuleEngine.GoalAchieved";
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MissionsProgressService");
		
		private readonly IRenvatraMessagingService _messagingService;
		private readonly IMissionsModelsBuilder _modelsBuilder;
		
		/// <summary>
		/// Holds each subscription so that Dispose, or a disposal detected partway through
		/// subscribing, can release them all together.
		/// </summary>
		private readonly List<IDisposable> _subscriptionTokens = new List<IDisposable>();

	    #region Events

	    /// <summary>
	    /// Initialized with an empty delegate, so raising it with no subscribers does not throw.
	    /// </summary>
	    public event Action<RuleProgressModel> MissionRuleProgressedEvent = delegate { };

	    public event Action<RuleProgressModel> MissionRuleCompleted = delegate { };

        #endregion

        #region .ctor

        public MissionsProgressService(IRenvatraMessagingService messagingService, IMissionsModelsBuilder modelsBuilder)
		{
			_messagingService = messagingService;
			_modelsBuilder = modelsBuilder;

		    // Fire-and-forget: the continuation runs only if Subscribe faults, and all it does is
		    // log the exception.
		    Subscribe().ContinueWith(
		        t => Log.Error("MissionsProgressService subscription failed", t.Exception),
		        TaskContinuationOptions.OnlyOnFaulted);
		}

		private async Task Subscribe()
		{
			IDisposable a = await _messagingService.Messenger.Subscribe<RuleProgressMessageDto>(
				GoalProgressMessage, OnMissionProgress, null, MessageReplayMode.QueryDeferred);
			_subscriptionTokens.Add(a);

			// If disposal happened during the await, the earlier DisposeAll could not see this
			// token. It is released here, and the second subscription is skipped.
			if (DisposeToken.IsCancellationRequested)
			{
				_subscriptionTokens.DisposeAll();
				return;
			}

			a = await _messagingService.Messenger.Subscribe<RuleProgressMessageDto>(
				GoalAchievedMessage, OnMissionComplete, null, MessageReplayMode.QueryDeferred);
			_subscriptionTokens.Add(a);

			if (DisposeToken.IsCancellationRequested)
			{
				_subscriptionTokens.DisposeAll();
			}
		}

		#endregion

		#region IMissionsProgressService impl

		#endregion



		#region DisposableType

		public override void Dispose()
		{
			base.Dispose();
			_subscriptionTokens.DisposeAll();
		}

		#endregion

		#region

		private Task OnMissionProgress(Message<RuleProgressMessageDto> message)
		{
			RuleProgressMessageDto dto = message.Payload;
		    // A message that fails validation or parsing still raises the event, carrying
		    // RuleProgressModel.Empty.
		    RuleProgressModel model = _modelsBuilder.BuildProgressUpdate(dto);
            MissionRuleProgressedEvent(model);
            return Task.CompletedTask;
        }

		private Task OnMissionComplete(Message<RuleProgressMessageDto> message)
		{
			RuleProgressMessageDto dto = message.Payload;
            RuleProgressModel model = _modelsBuilder.BuildProgressUpdate(dto);
            MissionRuleCompleted(model);
            return Task.CompletedTask;
		}

		

	    #endregion
	}
}
