/*
 * Controls the collect-rewards popup. PrepareData asks the arena rewards service to collect the
 * requested reward and classifies the returned status. It then awaits the caller's callback
 * whatever the outcome and returns whether the popup has anything to show. TrySetData hands the
 * collected rewards to the presenter, and Process runs the SKU post processors before returning
 * the popup result. The _collectedRewards array is filled in PrepareData and read by TrySetData
 * and Process, so PrepareData must have run before either of them.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Rewards.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Command;
using XLog;

namespace BRITEVEX.Dashes.Rewards.Controller
{
	public class DashesCollectRewardsController :
	DashesPopupControllerBase<DashesCollectPopupPresenter, DashesCollectPopup, IDashesCollectPopup>
	{
		private readonly DashesCollectRewardsControllerParams _controllerParams;
		private readonly IArenaRewardsService _arenaRewardsService;
		private readonly ICommandFactory _commandFactory;

		private ArenaRewardModel[] _collectedRewards;

		public DashesCollectRewardsController(DashesCollectRewardsControllerParams controllerParams,
			IArenaRewardsService arenaRewardsService,
			ICommandFactory commandFactory,
			IPresenterFactory presenterFactory,
			IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
		{
			_controllerParams = controllerParams;
			_arenaRewardsService = arenaRewardsService;
			_commandFactory = commandFactory;
		}

		protected override string AssetsTag => DashesRewardsAssetsTags.CollectPopup;

		protected override Task<bool> PrepareData()
		{
			return Observable.FromAsync(() => _arenaRewardsService.Collect(_controllerParams.Parameters.ArenaRewardId))
				.Then(ProcessCollectResultStatus, StopToken)
				.Then(TriggerCallback, StopToken);
		}

		private Task<bool> ProcessCollectResultStatus(ArenaRewardsListModel rewardsListModel)
		{
			// The rewards are stored before the status is checked, so a failed status still leaves
			// the array in place.
			_collectedRewards = rewardsListModel.CollectedRewardModels();

			switch (rewardsListModel.Status)
			{
				case ArenaRewardCollectStatus.InProgress:
				case ArenaRewardCollectStatus.Success:
					// InProgress and Success count as ready only when something was collected; for
					// example, Success with zero rewards returns false.
					return Task.FromResult(_collectedRewards.Length > 0);

				// EmptyResult means nothing is left to collect, so the popup is not ready.
				case ArenaRewardCollectStatus.EmptyResult:
					Log.Info("Rewards are already collected");
					return Task.FromResult(false);

				// Any other status is a failure, and only its error code is logged.
				default:
					Log.Info($"Collect failed. ErrorCode = {rewardsListModel.ErrorCode}");
					return Task.FromResult(false);
			}
		}

		private async Task<bool> TriggerCallback(bool isReady)
		{
			// The callback runs even when isReady is false, for example after EmptyResult, so the
			// caller is notified either way.
			await _controllerParams.TriggerCallback();
			return isReady;
		}

		protected override Task<bool> TrySetData()
		{
			// The presenter's result is discarded; the step reports true once SetData has
			// finished.
			return Observable.FromAsync(AddRewardsToPresenter)
				.Then(_ => Task.FromResult(true), StopToken);
		}

		protected override Task<DashesPopupResult> Process(DashesPopupResult popupResult)
		{
			return ExecuteSkuPostProcessors().Then(_ => Task.FromResult(popupResult), StopToken);
		}

		private async Task<Unit> ExecuteSkuPostProcessors()
		{
			// Post processors are skipped when nothing was collected.
			if (_collectedRewards.Length > 0)
			{
				var skuHandlerPostProcessorCommand = _commandFactory.Get<ISkuHandlerPostProcessorCommand>();
				await skuHandlerPostProcessorCommand.Execute(_collectedRewards);
			}

			return Unit.Nothing;
		}

		private Task<Unit> AddRewardsToPresenter()
		{
			return Presenter.SetData(_collectedRewards, _controllerParams.Parameters, StopToken);
		}

		private static readonly Logger Log = LogManager.Default.GetLogger("DashesCollectRewardsController");
	}

	public class DashesCollectRewardsControllerParams
	{
		public readonly DashesCollectParameters Parameters;
		private readonly Func<Task> _callback;

		public DashesCollectRewardsControllerParams(DashesCollectParameters parameters, Func<Task> callback) =>
			(Parameters, _callback) = (parameters, callback);

		/// <summary>
		/// A null callback yields a completed task, so callers can always await TriggerCallback.
		/// </summary>
		public Task TriggerCallback() => _callback?.Invoke() ?? Task.CompletedTask;
	}
}
