/*
 * Keeps the prize-pool repository filled with saga-jackpot info. On start, and whenever the
 * repository reports expired data, it fetches the "SAGA_JP" jackpot info, validates it and stores
 * it, then subscribes to pool updates pushed by the service, which are stored marked as coming
 * from messaging. A "RefreshDataInPrizePoolRepository" event-bus request first asks the saga
 * feature for its data over the event bus and activates that jackpot instance in the repository
 * before doing the same fetch. OnDispose removes the handlers added in the constructor,
 * OnInitialize and SubscribeOnEvents.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using BRITEVEX.SagaJackpot.Contracts;
using BRITEVEX.SagaJackpot.PrizePools;
using XLog;

namespace BRITEVEX.SagaJackpot.Controller
{
	[UsedImplicitly]
	public class SagaJackpotPrizePoolsController : ControllerBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaJackpotPrizePoolsController));
		private readonly ICommunalJackpotService _communalJackpotService;
		private readonly IPrizePoolRepository _prizePoolRepository;
		private readonly IEventBusService _eventBusService;
		/// <summary>
		/// Disposed in OnDispose, which also copes with it being null if OnInitialize never ran.
		/// </summary>
		private IDisposable _subscription;

		public SagaJackpotPrizePoolsController(IPrizePoolRepository prizePoolRepository,
			ICommunalJackpotService communalJackpotService, IEventBusService eventBusService)
		{
			_prizePoolRepository = prizePoolRepository;
			_communalJackpotService = communalJackpotService;
			// Subscribed in the constructor, so an expiry reloads pools; OnDispose unsubscribes it.
			_prizePoolRepository.PrizePoolDataExpired += OnPrizePoolDataExpired;
			_eventBusService = eventBusService;
		}

		private void OnPrizePoolDataExpired()
		{
			InitPrizePools();
		}

		protected override void OnInitialize()
		{
			_subscription = _eventBusService.SubscribeRequestWithoutParam<UnitSerializable>(
				"BRITEVEX.SagaJackpot", "RefreshDataInPrizePoolRepository",
				RefreshPrizePools);
		}
		
		private async Task<SagaJackpotData> GetSagaData()
		{
			return await _eventBusService.PublishRequestSafe<SagaJackpotData>("BRITEVEX.Saga", 
				"GetSagaDataForJackpot", new UnitSerializable(), StopToken);
		}
		
		/// <summary>
		/// Null saga data returns false, and RefreshPrizePools then skips the jackpot info fetch,
		/// with null as the fallback.
		/// </summary>
		private bool ActivateJackpotInstanceId(SagaJackpotData data)
		{
			if (data == null)
			{
				return false;
			}
			_prizePoolRepository.ActivateJackpotInstance(data.JackpotInstanceId);
			return true;
		}

		/// <summary>
		/// Replies at once with Nothing while the fetch chain keeps running, so the requester does
		/// not wait for the repository to be updated.
		/// </summary>
		private Task<UnitSerializable> RefreshPrizePools(CancellationTokenSource arg)
		{
			Observable.FromAsync(GetSagaData).ThenIf(ActivateJackpotInstanceId, GetJackpotInfo, null, StopToken)
				.Then(model => HandlePrizePoolsData(model), StopToken)
				.Then(SubscribeOnEvents, StopToken);
			
			return Task.FromResult(UnitSerializable.Nothing);
		}

		private Task<CommunalJackpotInfoModel> GetJackpotInfo()
		{
			return _communalJackpotService.GetJackpotInfo("SAGA_JP");
		}

		protected override void OnStart()
		{
			InitPrizePools();
		}

		private void InitPrizePools()
		{
			Observable.FromAsync(GetJackpotInfo).Then(model => HandlePrizePoolsData(model), StopToken)
				.Then(SubscribeOnEvents, StopToken);
		}

		/// <summary>
		/// Removing before adding leaves a single handler even though each load calls this again.
		/// </summary>
		private void SubscribeOnEvents()
		{
			_communalJackpotService.PrizePoolsUpdatedAction -= HandlePrizePoolsUpdate;
			_communalJackpotService.PrizePoolsUpdatedAction += HandlePrizePoolsUpdate;
		}

		private void HandlePrizePoolsUpdate(CommunalJackpotInfoModel model)
		{
			HandlePrizePoolsData(model, true);
		}

		/// <summary>
		/// Empty or invalid models are logged and never passed to the repository; pushed updates
		/// come in with isDataFromMessaging set to true.
		/// </summary>
		private bool HandlePrizePoolsData(CommunalJackpotInfoModel jackpotsInfo, bool isDataFromMessaging = false)
		{
			var isModelValid = jackpotsInfo != CommunalJackpotInfoModel.Empty && SagaJackpotValidator.IsJackpotModelValidForSagaJackpot(jackpotsInfo);
			if (!isModelValid)
			{
				Log.Error(LogCategory.Feature, $"SagaJackpot: Received {nameof(CommunalJackpotInfoModel)} is not acceptable for SagaJackpot", null);
				return false;
			}
			_prizePoolRepository.SetJackpotInfoModel(jackpotsInfo, isDataFromMessaging);
			return true;
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_communalJackpotService.PrizePoolsUpdatedAction -= HandlePrizePoolsUpdate;
			_prizePoolRepository.PrizePoolDataExpired -= OnPrizePoolDataExpired;
			_subscription.DisposeIfNotNull();
		}
	}
}
