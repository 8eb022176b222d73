/*
 * Runs the challenges tooltip step over the event bus. ActivateStep first subscribes to the claim
 * notification and then publishes the show request with the step position, so the handler is in
 * place before any reply can come back. Remove drops a subscription that is still pending.
 */
using System;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Tutorial.Api.Model;
using Monosyne.Ext;

namespace BRITEVEX.Tutorial.View.Challenges
{
	public class ChallengesTooltipTutorialActivator : ITutorialStepActivator
	{
		private const int TooltipTutorialShowsMaxQuantity = 3;
		private readonly IEventBusService _eventBusService;
		private IDisposable _subscriptionToken;

		public event Action<TutorialStepModel> StepActionActivated;
		public event Action<TutorialStepModel> StepCompleted;

		public ChallengesTooltipTutorialActivator(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
		}

		public void ActivateStep(TutorialStepModel stepData)
		{
			// The handler runs for one claim only: it reports activation, completes the step only
			// when the position equals 3, then disposes its own subscription.
			_subscriptionToken = _eventBusService.SubscribeSimple("BRITEVEX.Tutorial", 
				"ClaimChallengesTooltipTutorial", 
			() =>
			{
                StepActionActivated?.Invoke(stepData);
                
				if (StepCompleted != null && stepData.Position == TooltipTutorialShowsMaxQuantity)
				{
					StepCompleted(stepData);
				}

				_subscriptionToken.Dispose();
			});

			_eventBusService.Publish("BRITEVEX.Tutorial", "ShowChallengesTooltipTutorial", stepData.Position);
		}

		public void Remove()
		{
			_subscriptionToken.DisposeIfNotNull();
		}
	}
}
