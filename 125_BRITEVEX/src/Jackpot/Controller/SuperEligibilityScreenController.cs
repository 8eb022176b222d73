/*
 * Shows the super jackpot eligibility popup and completes the controller with the chosen bet, or
 * cancels it. The "super_jackpot_eligibility" assets load under a view lock and an overlay. The
 * popup is then built from the Super and Eligibility pool minimum bets, progression info when
 * there is any, and an embedded super jackpot panel. Ticker updates from the event bus keep that
 * panel's pools current. The subscription and the panel are released only in OnDispose, not when
 * the popup closes.
 */
using System;
using System.Linq;
using System.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Controllers;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;

namespace BRITEVEX.Jackpot.Controller
{
	public class SuperEligibilityScreenController : EligibilityScreenControllerBase
	{
		private readonly IJackpotProgressionService _jackpotProgressionService;
		private readonly IEventBusService _eventBusService;

		/// <summary>
		/// This is the embedded panel created in AddJackpotPanel. Both OnTickerUpdated and
		/// OnDispose use it.
		/// </summary>
		private UI.JackpotPanel _panel;
		private IDisposable _jackpotTickerUpdatedSubscription;

		public SuperEligibilityScreenController(UIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider, JackpotRepository jackpotRepository,
			SlotomaniaAnalytics analytics, IRemoteAssetsHandler remoteAssetsHandler, IJackpotProgressionService jackpotProgressionService, IEventBusService eventBusService)
			: base(uiFactory, overlayFactory, userInfoProvider, jackpotRepository, analytics, remoteAssetsHandler, eventBusService)
		{
			_jackpotProgressionService = jackpotProgressionService;
			_eventBusService = eventBusService;
		}

		protected override async void ShowEligibilityScreen(double maxTotalBet)
		{
			bool dataReady;
			// The lock and the overlay last only while the assets load. The popup is shown after
			// both are released.
			using (var lockContext = await ViewContext.Lock(StopToken))
			using (OverlayFactory.Show(lockContext))
				dataReady = await RemoteAssetsHandler.RequestAndWait("super_jackpot_eligibility", StopToken);

			if (dataReady)
			{
				Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilityShowSuccessEvent())
					.ApplyFunnel("jackpot")
					.Build());

				// Show eligibility screen popup and wait for result
				var result = await this.CreateAndShowPopup(OverlayFactory, () => CreatePopup(maxTotalBet));

				// A completed result carries the selected bet, its index and its status. Any other
				// outcome is handled as a cancel.
				if (result.IsCompleted)
				{
					Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.EligibilitySelectTotalBetEvent(result.Result.Index))
						.ApplyFunnel("jackpot")
						.Build());

					StartMinigameResourcesLoading();
					RemoteAssetsHandler.RequestResources("super_jackpot_eligibility");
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
				RemoteAssetsHandler.RequestResources("super_jackpot_eligibility");
				// Without a jackpot game, -1 is sent as the id, and no bet is passed on this path.
				Complete(JackpotGame != null ? new JackpotStartGameParams(JackpotGame.Jackpot.Id, null) : new JackpotStartGameParams(-1, null));
			}
		}

		private UI.SuperJackpotEligibilityScreenPopup CreatePopup(double maxTotalBet)
		{
			var pools = JackpotGame.Jackpot.Pools;

			// This takes the first pool of type Super. First throws if no pool of that type
			// exists, and the same holds for the Eligibility lookup below.
			var minBetForSuper = pools.Where(p => p.Type == JackpotPoolType.Super).Select(p => p.MinBetAmount).First();
			var minBet = pools.Where(p => p.Type == JackpotPoolType.Eligibility).Select(p => p.MinBetAmount).First();

			// The layout depends on how many preset bets reach the super minimum. With bets {1000,
			// 2000, 5000} and a super minimum of 2000, two bets qualify and the two-bet layout is
			// used. A single qualifying bet, or none, gives the one-bet layout.
			var availableSuperBets = EligibilityScreen.bets.Where(b => b >= minBetForSuper).ToArray();

			var popup = UIFactory.CreateAndInitialize<UI.SuperJackpotEligibilityScreenPopup>();
			popup = availableSuperBets.Length > 1
				? popup.WithTwoSuperBets()
				: popup.WithOneSuperBets();

			popup.WithData(EligibilityScreen.bets, minBet, maxTotalBet);
			// Progression is added only when the current info differs from the Empty value.
			if (_jackpotProgressionService.CurrentJakpotProgressionInfo != JackpotProgressionInfoModel.Empty)
			{
				popup.WithProgression(_jackpotProgressionService.CurrentJakpotProgressionInfo);
			}

			AddJackpotPanel(popup);

			return popup;
		}

		private void AddJackpotPanel(UI.SuperJackpotEligibilityScreenPopup popup)
		{
			_panel = UIFactory.CreateAndInitialize<UI.SuperJackpotPanel>().EligibilityScreenMode();
			// The initial fill passes no timestamp. Later ticker updates pass the jackpot
			// timestamp.
			_panel.UpdatePools(JackpotGame.Jackpot.Pools, false);

			_jackpotTickerUpdatedSubscription = _eventBusService.Subscribe<BRITEVEX.Jackpot.Extensions.JackpotCollection>("BRITEVEX.Jackpots", "JackpotTickerUpdated", OnTickerUpdated);
			popup.AddJackpotPanel(_panel);
		}

		private void OnTickerUpdated(JackpotCollection jackpotCollection)
		{
			// Each update is looked up again by game id. A collection that lacks this game leaves
			// the panel unchanged.
			var jackpotGame = jackpotCollection.GetJackpotGameInfo(GameModel.GameId);
			if (jackpotGame != null)
				_panel.UpdatePools(jackpotGame.Jackpot.Pools, false, jackpotGame.Jackpot.Timestamp);
		}

		protected override void OnDispose()
		{
			// The subscription is ended before the panel is disposed, so no ticker update reaches
			// a disposed panel.
			_jackpotTickerUpdatedSubscription.DisposeIfNotNull();
			_panel.DisposeIfNotNull();
			base.OnDispose();
		}
	}
}
