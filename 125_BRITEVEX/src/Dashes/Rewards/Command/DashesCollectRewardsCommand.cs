/*
 * Runs one reward collect. Execute puts the common asset first in the caller's asset ids. For the
 * two challenge sub-features, it then waits for the widget-animation and collect syncs. Next it
 * runs DashesCollectRewardsController under the parent and publishes CollectStarted and
 * CollectFinished on the internal rewards topic. DashesCollectSyncContext listens for both events,
 * so a running collect holds back any later challenge collect waiting on the Collect sync.
 * CollectFinished comes from ProcessCollectResult after a completed run and from the continuation
 * in StartCollect otherwise.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Settings;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Dashes.Rewards.Controller;

namespace BRITEVEX.Dashes.Rewards.Command
{
	public class DashesCollectRewardsCommand : IDashesCollectRewardsCommand
	{
		private readonly IControllerRunner _controllerRunner;
		private readonly IDashesSettings _settings;
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IDashesSyncContextProvider _syncContextProvider;
		/// <summary>
		/// Only these sub-features wait in WaitSynchronizations; every other type starts collecting
		/// at once.
		/// </summary>
		private readonly DashesSubFeatureType[] _synchronizableTypes =
			{
				DashesSubFeatureType.DashesSuperChallenges,
				DashesSubFeatureType.DashesRegularChallenges
			};

		public DashesCollectRewardsCommand(IControllerRunner controllerRunner, IDashesSettings settings, IEventBusPublisher eventBusPublisher, IDashesSyncContextProvider syncContextProvider)
		{
			_controllerRunner = controllerRunner;
			_settings = settings;
			_eventBusPublisher = eventBusPublisher;
			_syncContextProvider = syncContextProvider;
		}

		public Task<DashesPopupResult> Execute(IControllerBase parent, DashesCollectParameters parameters,
			System.Func<Task> callback = null)
		{
			// This changes the caller's parameters object: ids [a, b] become [CommonAsset, a, b],
			// and a second Execute with the same object prepends CommonAsset again.
			parameters.AssetIds = new[] { _settings.CommonAsset }.Concat(parameters.AssetIds).ToArray();

			// The last step gets CancellationToken.None, so the parent's stop token cannot cancel
			// the step that publishes CollectFinished after a completed collect.
			return WaitSynchronizations(parameters.SubFeature, parent.StopToken)
				.Then(_ => StartCollect(parent, parameters, callback), parent.StopToken)
				.Then(ProcessCollectResult, CancellationToken.None);
		}

		private Task<Unit> WaitSynchronizations(DashesSubFeatureType subFeatureType, CancellationToken token)
		{
			// A type that is not synchronizable returns an already finished Unit.Nothing task,
			// skipping both waits.
			if (!_synchronizableTypes.Contains(subFeatureType))
				return Task.FromResult(Unit.Nothing);

			Task<Unit> AreOpenAnimationsPlayed()
				=> _syncContextProvider.Wait(DashesSyncType.WidgetAnimation, token);

			Task<Unit> AreCollectingsAllowed()
				=> _syncContextProvider.Wait(DashesSyncType.Collect, token);

			// The waits run in sequence: the widget open animation must finish before the collect
			// permission is awaited, and both share the same token.
			return AreOpenAnimationsPlayed()
				.Then(_ => AreCollectingsAllowed(), token);
		}

		private Task<DashesPopupResult> StartCollect(IControllerBase parent, DashesCollectParameters parameters,
			System.Func<Task> callback)
		{
			// CollectStarted starts the Collect sync in DashesCollectSyncContext, so another
			// challenge collect stays blocked in WaitSynchronizations until CollectFinished.
			_eventBusPublisher.PublishSimple(DashesRewardsEventBus.InternalTopic, DashesRewardsEventBus.CollectStarted);

			var collectTask = _controllerRunner.Run<DashesCollectRewardsController, DashesCollectRewardsControllerParams,
				DashesPopupResult>(parent, new DashesCollectRewardsControllerParams(parameters, callback), null, null,
				parent.ViewContext,
				parent.StopToken);
			// A failed or cancelled collect also ends the Collect sync, so later collects do not wait forever.
			collectTask.ContinueWith(
				_ => _eventBusPublisher.PublishSimple(DashesRewardsEventBus.InternalTopic, DashesRewardsEventBus.CollectFinished),
				CancellationToken.None,
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
				TaskScheduler.Current);
			return collectTask;
		}

		private Task<DashesPopupResult> ProcessCollectResult(DashesPopupResult result)
		{
			// Ends the Collect sync after a run that completed; the result passes through
			// unchanged.
			_eventBusPublisher.PublishSimple(DashesRewardsEventBus.InternalTopic, DashesRewardsEventBus.CollectFinished);
			return Task.FromResult(result);
		}
	}
}
