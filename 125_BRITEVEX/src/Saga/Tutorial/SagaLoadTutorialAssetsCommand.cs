/*
 * Decides whether a saga tutorial can start and loads its assets first. Each public entry passes
 * one ordered list of step ids to a shared check. That check asks the tutorial service over the
 * event bus which steps are available, then requests the remote "saga_tutorial" assets and waits
 * for them.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Contracts;

namespace BRITEVEX.Saga.Tutorial
{
	public class SagaLoadTutorialAssetsCommand
	{
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;

		public SagaLoadTutorialAssetsCommand(IEventBusPublisher eventBusPublisher, IRemoteAssetsHandler remoteAssetsHandler)
		{
			_eventBusPublisher = eventBusPublisher;
			_remoteAssetsHandler = remoteAssetsHandler;
		}

		public Task<bool> CheckAndLoadWorldTutorial(CancellationToken token)
		{
			return CheckAndLoadTutorial(SagaTutorialStep.WorldStepsPriority, token);
		}

		public Task<bool> CheckAndLoadIslandTutorial(CancellationToken token)
		{
			return CheckAndLoadTutorial(SagaTutorialStep.IslandStepsPriority, token);
		}

		private async Task<bool> CheckAndLoadTutorial(string[] steps, CancellationToken token)
		{
			var	request = new TutorialAvailabilityList
			{
				Steps = steps
			};

			var response = await _eventBusPublisher.PublishRequestSafe<TutorialAvailabilityList>("BRITEVEX.Tutorial", "CheckAvailability", request, token);

			// The result is true only if the token was not cancelled, a reply arrived and it lists
			// at least one step. The && chain makes the asset request only after those checks
			// pass, so a null reply or an empty list never starts a download.
			return !token.IsCancellationRequested && response != null && response.Steps.Length > 0 &&
			       await _remoteAssetsHandler.RequestAndWait("saga_tutorial", token, _remoteAssetsHandler.DefaultDownloadTimeout);
		}

	}
}
