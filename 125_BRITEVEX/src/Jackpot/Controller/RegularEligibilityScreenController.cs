/*
 * Shows the regular jackpot eligibility popup and completes the controller with the player's
 * choice. The view context is locked and an overlay is shown while the "jackpot_eligibility"
 * assets load. If they load, the popup is built from the jackpot pools and stays fed by ticker
 * updates from the event bus until it closes. A chosen bet completes the controller, and a
 * dismissal cancels it. If the assets fail to load, the controller still completes, with the
 * jackpot id or -1 and no bet. Each outcome logs its own analytics event.
 */
using System;
using System.Linq;
using System.Threading;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.AutofacExtensions.Controllers;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;

namespace BRITEVEX.Jackpot.Controller
{
	public class RegularEligibilityScreenController : EligibilityScreenControllerBase
	{
		private readonly IGameIconProvider _gameIconProvider;
		private readonly IEventBusService _eventBusService;
		private readonly IFeatureProvider _featureProvider;

		private IDisposable _jackpotTickerUpdatedSubscription;

		public RegularEligibilityScreenController(UIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider, JackpotRepository jackpotRepository,
			IGameIconProvider gameIconProvider, SlotomaniaAnalytics analytics, IRemoteAssetsHandler remoteAssetsHandler, IEventBusService eventBusService, IFeatureProvider featureProvider)
			: base(uiFactory, overlayFactory, userInfoProvider, jackpotRepository, analytics, remoteAssetsHandler, eventBusService)
		{
			_gameIconProvider = gameIconProvider;
			_eventBusService = eventBusService;
			_featureProvider = featureProvider;
		}

		protected override async void ShowEligibilityScreen(double maxTotalBet)
		{
			bool dataReady;

			// The lock and the overlay cover only the asset wait. Both are released before the
			// popup is created.
			using (var lockContext = await ViewContext.Lock(StopToken))
			using (OverlayFactory.Show(lockContext))
				dataReady = await RemoteAssetsHandler.WaitWithCancellation("jackpot_eligibility", StopToken);

			if (dataReady)
			{
				// This reads the repository again on every call, so the popup can fetch the
				// current pools instead of a snapshot taken here.
				Func<JackpotPool[]> getPools = () =>
				{
					JackpotGame jackpotGame = JackpotRepository.Jackpots.GetJackpotGameInfo(GameModel.GameId);
					return jackpotGame == null ? null : jackpotGame.Jackpot.Pools;
				};

				Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilityShowSuccessEvent())
					.ApplyFunnel("jackpot")
					.Build());

				var icon = _gameIconProvider.Get(GameModel);

				UI.EligibilityPopup popup = null;
				OperationResult<EligibilityResult> result;

				try
				{
					result = await this.CreateAndShowPopup(OverlayFactory, () =>
					{
						// The lowest MinBetAmount over all pools is the bet floor passed to the
						// popup. For example, pools at 1000 and 5000 give 1000.
						var minBet = JackpotGame.Jackpot.Pools.Min(p => p.MinBetAmount);

						popup = UIFactory.CreateAndInitialize<UI.EligibilityPopup>()
							.WithData(EligibilityScreen.bets, minBet, maxTotalBet, _featureProvider.IsSegmentIdEnabled(GameFeature.WhatsApp))
							.WithPools(getPools, true, JackpotGame.Jackpot.Timestamp)
							.WithIcon(icon);

						// The subscription is created inside the factory, so it exists only once
						// the popup has been built. Each ticker update is forwarded straight to
						// that popup.
						_jackpotTickerUpdatedSubscription = _eventBusService.Subscribe<JackpotCollection>("BRITEVEX.Jackpots", "JackpotTickerUpdated", jpCollection => popup.UpdatePools(jpCollection));

						return popup;
					});
				}
				finally
				{
					// A non-null popup means the factory ran and the subscription was made.
					// Disposing it in finally stops ticker updates when the popup closes, whether
					// showing finished, was cancelled or threw.
					if (popup != null)
						_jackpotTickerUpdatedSubscription.DisposeIfNotNull();
				}

				// A completed result means the player picked a bet. Anything else counts as a
				// cancel.
				if (result.IsCompleted)
				{
					Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilitySelectTotalBetEvent(result.Result.Index))
						.ApplyFunnel("jackpot")
						.Build());

					// Minigame resources and the "jackpot_panel" assets are requested before
					// Complete, so they load while the game starts.
					StartMinigameResourcesLoading();
					RemoteAssetsHandler.RequestResources("jackpot_panel");
					Complete(new JackpotStartGameParams(JackpotGame.Jackpot.Id, result.Result.TotalBet, result.Result.Status));
				}
				else
				{
					Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilityCancelEvent())
						.ApplyFunnel("jackpot")
						.Build());

					Cancel();
				}

				_eventBusService.PublishSimple("BRITEVEX.Jackpots", "EligibilityPopupClosed");
			}
			else
			{
				Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilityShowFailEvent())
					.ApplyFunnel("jackpot")
					.Build());

				StartMinigameResourcesLoading();
				RemoteAssetsHandler.RequestResources("jackpot_panel");
				// -1 stands in for the jackpot id when no jackpot game is known. The null means no
				// bet was chosen.
				Complete(JackpotGame != null ? new JackpotStartGameParams(JackpotGame.Jackpot.Id, null) : new JackpotStartGameParams(-1, null));
			}
		}
	}
}
