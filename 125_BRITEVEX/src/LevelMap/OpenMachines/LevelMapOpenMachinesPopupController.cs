/*
 * Runs a popup that shows the machines a level map milestone reward unlocks, and collects that
 * reward. On start it holds a lock on the view context and an overlay while the popup scene is
 * created, filled with machine icons and wired to its buttons, then releases both and waits on
 * ViewContext.Show. A collect click claims the gift, stores the first unlocked machine in the
 * repository as the target and publishes BackToLobby; a close click only claims it. An exception
 * reports analytics, shows an error popup and completes with Failed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra.Cancellable;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Games.API.Games;
using BRITEVEX.LevelMap.Analytics;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.OpenMachines.SceneFactory;
using BRITEVEX.LevelMap.OpenMachines.View;
using BRITEVEX.LevelMap.Repository;
using SF.Common.View;
using XLog;

namespace BRITEVEX.LevelMap.OpenMachines
{
	public class LevelMapOpenMachinesPopupController : ControllerCancellableWithResultBase<LevelMapMilestonePopupResult>
	{
		/// <summary>
		/// Supplies the level and reward id for analytics, the reward id and type for collection,
		/// and, through Rewards[0], the machine ids drawn as icons.
		/// </summary>
		private readonly LevelMapLevelMilestoneWithRewardModel _milestoneModel;

		private readonly IOverlayFactory _overlayFactory;
		private readonly ILevelMapOpenMachinesScenesFactory _scenesFactory;
		private readonly IGamesProvider _gamesProvider;
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly ICommandFactory _commandFactory;
		private readonly ILevelMapAnalytics _analytics;
		private readonly ILevelMapRepository _levelMapRepository;

		/// <summary>
		/// Null until the scene factory returns the view; CompleteAndHide and OnDispose both allow
		/// for that.
		/// </summary>
		private ILevelMapOpenMachinesPopup _popupView;

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapOpenMachinesPopupController));

		public LevelMapOpenMachinesPopupController(
			LevelMapLevelMilestoneWithRewardModel milestoneModel,
			IOverlayFactory overlayFactory,
			ILevelMapOpenMachinesScenesFactory scenesFactory,
			IGamesProvider gamesProvider,
			IEventBusPublisher eventBusPublisher,
			ICommandFactory commandFactory,
			ILevelMapAnalytics analytics,
			ILevelMapRepository levelMapRepository)
		{
			_milestoneModel = milestoneModel;
			
			_overlayFactory = overlayFactory;
			_scenesFactory = scenesFactory;
			_gamesProvider = gamesProvider;
			_eventBusPublisher = eventBusPublisher;
			_commandFactory = commandFactory;
			_analytics = analytics;
			_levelMapRepository = levelMapRepository;
		}

		protected override void OnInitialize()
		{
		}

		protected override async Task OnCancellableStart()
		{
			// The lock and overlay cover only scene creation and setup; both are released before
			// the view is shown and awaited below.
			using (await ViewContext.Lock(StopToken))
			{
				using (_overlayFactory.Show(ViewContext))
				{
					_popupView = await _scenesFactory.CreateOpenMachinesPopup(StopToken);
					SetupMachines();
					
					_popupView.CollectClicked += OnCollectClicked;
					_popupView.CloseClicked += OnCloseClicked;
					_popupView.Displayed += OnPopupDisplayed;

					_popupView.Show();
				}
			}

			await ViewContext.Show(_popupView, StopToken);

			// Reached when the wait on Show ends without a click handler having completed the
			// result; that case counts as Success.
			if (!Result.IsCompleted)
			{
				Complete(LevelMapMilestonePopupResult.Success);
			}
		}

		private void OnCollectClicked()
		{
			// Unsubscribing first means a second click cannot start another collection while this
			// one runs.
			RemoveViewListeners();

			_analytics.LogLevelMapMilestonePopupCtaUserAction();

			CancelableCall(CollectAndBackToLobby);
		}

		private void OnCloseClicked()
		{
			RemoveViewListeners();

			_analytics.LogLevelMapMilestonePopupCloseUserAction();

			CancelableCall(CollectAndClose);
		}

		private void OnPopupDisplayed()
		{
			_analytics.LogLevelMapMilestonePopupImpressionSuccess(_milestoneModel.Level, _milestoneModel.RewardId);
		}

		private async Task CollectAndClose()
		{
			await CollectTask();
			CompleteAndHide(LevelMapMilestonePopupResult.Success);
		}

		private async Task CollectAndBackToLobby()
		{
			// Reads the collected result, not the milestone model. A first reward whose
			// SkuDataModel is not the open machines type throws on the cast, and an empty Rewards
			// list or an empty MachineIds array also throws.
			LevelMapOpenMachinesSkuDataModel machinesSkuData = (LevelMapOpenMachinesSkuDataModel) (await CollectTask()).Rewards[0].SkuDataModel;
			
			int machineId = machinesSkuData.MachineIds.First();
			// Stored in the singleton repository before the event is published, so any BackToLobby
			// handler that reads it sees this id.
			_levelMapRepository.TargetMachineId = machineId;
			_eventBusPublisher.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");

			CompleteAndHide(LevelMapMilestonePopupResult.Success);
		}

		private Task<LevelMapCollectedRewardModel> CollectTask()
		{
			return _commandFactory.Get<LevelMapGiftCollectionCommand>()
				.Execute(this, _milestoneModel.RewardId, _milestoneModel.RewardType);
		}

		private void SetupMachines()
		{
			int[] machineIds = ((LevelMapOpenMachinesSkuDataModel) _milestoneModel.Rewards[0].SkuDataModel).MachineIds;
			int index = 0;
			// Only found games advance index, so icons stay in consecutive slots: ids [5, 9, 12]
			// with 9 unknown put 5 in slot 0 and 12 in slot 1, and the amount becomes 2.
			foreach (int machineId in machineIds)
			{
				var game = _gamesProvider.GamesRepository.All.FirstOrDefault(g => g.GameId == machineId);
				if (game != null)
				{
					_popupView.SetMachineIcon(game, index);
					index++;
				}
				else
				{
					Log.Error($"There is no active machine with id {machineId}");
				}
			}
			_popupView.SetMachinesAmount(index);
		}
		
		protected override async Task OnException(Exception ex)
		{
			base.OnException(ex);

			await NotifyAboutError(ex);
			CompleteAndHide(LevelMapMilestonePopupResult.Failed);
		}

		private void CompleteAndHide(LevelMapMilestonePopupResult result)
		{
			// The view may be null when the exception came before the scene was created.
			_popupView?.Hide();
			Complete(result);
		}

		private Task NotifyAboutError(Exception ex)
		{
			_analytics.LogLevelMapMilestonePopupImpressionFailed(_milestoneModel.Level, _milestoneModel.RewardId, ex.Message);
			return _commandFactory.Get<LevelMapShowErrorPopupCommand>().Execute(ex, ViewContext, StopToken);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			if (_popupView != null)
			{
				RemoveViewListeners();
				_popupView.Dispose();
			}
		}
		
		private void RemoveViewListeners()
		{
			_popupView.CollectClicked -= OnCollectClicked;
			_popupView.CloseClicked -= OnCloseClicked;
			_popupView.Displayed -= OnPopupDisplayed;
		}
	}
}
