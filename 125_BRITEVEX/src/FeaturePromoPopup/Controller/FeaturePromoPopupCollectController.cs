/*
 * Shows and collects second-currency gift bonuses one at a time, for the SKUs that other
 * components register over the event bus. On start it asks for SKU registrations and runs one
 * collection pass. After that it runs a pass again whenever the bonus list or the view context
 * changes. Each pass filters the service's gift bonuses and opens a child show controller for each
 * bonus not yet handled; it then publishes completion, records the id and removes the bonus, and
 * finally refreshes the balance if anything was collected. Passes started from events go through a
 * one-permit semaphore, so they never overlap each other.
 */
using System.Linq;
using System.Collections.Generic;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.UserBonuses.API;
using Nito.AsyncEx;
using BRITEVEX.Segmentation.API;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using EventBus;
using EventBus.Extensions;
using System;
using Monosyne;

namespace BRITEVEX.FeaturePromoPopup.Controller
{
	public class FeaturePromoPopupCollectController : UIControllerBase
	{
		private readonly ControllerFactory _controllerFactory;
		private readonly IUserBonusService _bonusService;
		private readonly IEventBusService _eventBusService;
		private readonly ISecondCurrencyBalanceService _balanceService;
		private readonly IFeatureProvider _featureProvider;
		private readonly IEventBusSubscriber _eventBusSubscriber;

		/// <summary>
		/// Ids of bonuses already shown by this controller; a bonus the service still lists after
		/// its popup ran is skipped rather than shown again. The list is never cleared, so it
		/// covers the controller's whole lifetime.
		/// </summary>
		private readonly List<string> _processedBonusIds = new List<string>();

		/// <summary>
		/// Filled by OnRegisterSku without duplicates; a bonus whose SKU is not in this list is
		/// never shown.
		/// </summary>
		private readonly List<SkuId> _supportedSkuIds;
		/// <summary>
		/// One permit: ExecuteConcurrently lets only one event-driven pass run at a time.
		/// </summary>
		private readonly AsyncSemaphore _semaphore;
		private IDisposable _topPanelDeintializeSubscription;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(FeaturePromoPopupCollectController));

		public FeaturePromoPopupCollectController(UIFactory uiFactory, IOverlayFactory overlayFactory, ControllerFactory controllerFactory, IUserBonusService bonusService, IEventBusService eventBusService, ISecondCurrencyBalanceService balanceService, IFeatureProvider featureProvider, IEventBusSubscriber eventBusSubscriber)
		: base(uiFactory, overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_bonusService = bonusService;
			_eventBusService = eventBusService;
			_balanceService = balanceService;
			_featureProvider = featureProvider;
			_eventBusSubscriber = eventBusSubscriber;

			_semaphore = new AsyncSemaphore(1);

			_supportedSkuIds = new List<SkuId>();
		}

		public override bool HasFastInitialization => true;

		protected override void OnInitialize()
		{
		}

		protected async override void OnStart()
		{
			// When the top panel is deinitialized, ViewContext is cleared, so passes entered
			// through ExecuteConcurrently do nothing until a non-null context is set again.
			_topPanelDeintializeSubscription = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena:TopPanel", "TopPanelDeinitialized", OnTopPanelDeinitialized);

			// The registration handler lives only while the request is published; SKUs registered
			// in response during that call are added, and later registrations are not seen through
			// this subscription.
			using (_eventBusService.Subscribe<SkuId>("FeaturePromoPopup", "FeaturePromoPopupRegisterSku", OnRegisterSku))
			{
				_eventBusService.PublishSimple("FeaturePromoPopup", "FeaturePromoPopupRegisterSkuRequest");
			}

			// The first pass runs directly, before the bonus-changed handler is attached, so that
			// handler cannot start a pass during it.
			await CollectAllSecondCurrencyBonuses();

			// If the controller stopped during the first pass, the handler is never attached; when
			// it is attached, OnStop removes it.
			if (IsControllerAlive)
			{
				_bonusService.OnBonusesChanged += OnBonusesChanged;
			}
		}

		protected override async void OnViewContextChanged(IViewContext viewContext)
		{
			base.OnViewContextChanged(viewContext);

			await ExecuteConcurrently(CollectAllSecondCurrencyBonuses);
		}

		private void OnTopPanelDeinitialized()
		{
			ViewContext = null;
		}

		private async void OnBonusesChanged()
		{
			Log.Info("OnBonusesChanged");
			await ExecuteConcurrently(CollectAllSecondCurrencyBonuses);
		}

		/// <summary>
		/// Waits for the single permit and returns silently if StopToken is cancelled first. It
		/// runs func only while the controller is alive and has a view context, and the finally
		/// block releases the permit even when func throws.
		/// </summary>
		private async Task ExecuteConcurrently(Func<Task> func)
		{
			try
			{
				await _semaphore.WaitAsync(StopToken);

			}
			catch (OperationCanceledException)
			{
				return;
			}

			try
			{
				if (IsControllerAlive && ViewContext != null)
					await func.Invoke();
			}
			finally
			{
				_semaphore.Release();
			}
		}

		private void OnRegisterSku(SkuId skuId)
		{
			if (!_supportedSkuIds.Contains(skuId))
			{
				_supportedSkuIds.Add(skuId);
			}
		}

		private async Task CollectAllSecondCurrencyBonuses()
		{
			Log.Info("CollectAllSecondCurrencyBonuses");
			var collectedBonusesCount = 0;
			var bonusesInfo = GetSecondCurrencyBonusInfo();

			foreach (var bonusInfo in bonusesInfo)
			{
				Log.Info("Picked Bonus Id = " + bonusInfo.UniqueId);
				// Example: the service lists A and B, and A was shown earlier; A is skipped, only
				// B gets a popup, and the count ends at 1.
				if (_processedBonusIds.Contains(bonusInfo.UniqueId))
				{
					Log.Debug("Bonus already processed");
					continue;
				}

				using (OverlayFactory.Show(ViewContext))
				{
					await ShowCollectPopup(bonusInfo);
					// If the controller died while the popup was up, the pass stops without
					// publishing completion, recording the id or removing the bonus.
					if (!IsControllerAlive) return;

					_eventBusService.Publish("FeaturePromoPopup", "FeaturePromoPopupComplete", bonusInfo.BonusSkuId);
					_processedBonusIds.Add(bonusInfo.UniqueId);
					collectedBonusesCount++;
					Log.Info("Bonus Id = " + bonusInfo.BonusId + " processed.");

					_bonusService.RemoveBonus(bonusInfo.BonusType, bonusInfo.BonusId);
				}
			}

			Log.Info("CollectAllSecondCurrencyBonuses finished.");
			if (collectedBonusesCount > 0)
			{
				// A null feature provider counts as disabled; the balance is refreshed at most
				// once per pass, and only when at least one bonus was handled.
				var canRefreshBalance = _featureProvider?.IsSegmentIdEnabled(GameFeature.BalanceServiceIntegration_496) ?? false;
				if (canRefreshBalance)
				{
					await _balanceService.RefreshBalance(BalanceUpdateType.BonusCollect);
				}
			}
		}

		private IEnumerable<UserBonus> GetSecondCurrencyBonusInfo()
		{
			// Keeps gift bonuses whose SKU is registered and whose recovery flag is false. ToArray
			// evaluates the filter once, so the loop is unaffected by later changes to the
			// service's list or to _supportedSkuIds.
			return _bonusService
				.GetBonusesInfo(BonusTypeId.SecondCurrencyGift)
				.Where(b => _supportedSkuIds.Contains(b.BonusSkuId) && !b.GetBonusInfo<Bonuses.API.Models.GeneralBonus.GeneralGiftBonusInfo>().recovery)
				.ToArray();
		}

		private Task<OperationResult<Unit>> ShowCollectPopup(UserBonus bonusInfo)
		{
			Log.Info("ShowCollectPopup");
			// Runs a child FeaturePromoPopupShowController for one bonus with this controller's
			// StopToken and view context; the returned task finishes when that child completes.
			return this.CreateAndAddController<FeaturePromoPopupShowController, Unit>(
				_controllerFactory,
				OverlayFactory,
				cf => cf.CreateEx<FeaturePromoPopupShowController, Parameters.FeaturePromoPopupShowControllerParameters>(new Parameters.FeaturePromoPopupShowControllerParameters(bonusInfo, StopToken)),
				viewContext: ViewContext);
		}

		protected override void OnStop()
		{
			// Detaches the handler attached at the end of OnStart, so later bonus changes start no
			// pass.
			_bonusService.OnBonusesChanged -= OnBonusesChanged;
		}

		protected override void OnDispose()
		{
			_topPanelDeintializeSubscription.DisposeIfNotNull();
		}
	}
}
