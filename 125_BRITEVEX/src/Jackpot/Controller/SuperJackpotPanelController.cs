/*
 * Runs the super jackpot panel, which is tied to the "super_jackpot_panel" and
 * "super_jackpot_eligibility" asset tags. At the current bet it enables or disables the panel and
 * marks each pool as eligible or not. It also shows one info popup at a time. PreparePanel then
 * runs a fixed sequence: touch hook, pool tooltips, any pending points reward, the level-up
 * command, and finally the progression button. When progression info is not ready yet, the
 * controller subscribes to ProgressUpdated to fill in the button text later, and OnDispose removes
 * that handler.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Jackpot.UI;

namespace BRITEVEX.Jackpot.Controller
{
	public class SuperJackpotPanelController : JackpotPanelControllerBase<UI.SuperJackpotPanel>
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SuperJackpotPanelController");

		private readonly IJackpotProgressionService _jackpotProgressionService;
		private readonly InvisibleOverlayFactory _invisibleOverlayFactory;

		private View.JackpotInfoPopup _infoPopup;

		public SuperJackpotPanelController(SlotomaniaAnalytics analytics, ViewContext.Factory viewContextFactory, JackpotRepository jackpotRepository, UIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider, IJackpotProgressionService jackpotProgressionService, InvisibleOverlayFactory invisibleOverlayFactory, IRemoteAssetsHandler remoteAssetsHandler, IRemoteAssetsTagHandler remoteAssetsTagHandler, ICommandFactory commandFactory, IEventBusService eventBusService)
			: base(analytics, viewContextFactory, jackpotRepository, uiFactory, overlayFactory, userInfoProvider, remoteAssetsHandler, remoteAssetsTagHandler, commandFactory, eventBusService)
		{
			_jackpotProgressionService = jackpotProgressionService;
			_invisibleOverlayFactory = invisibleOverlayFactory;
		}

		protected override string[] AssetsTags => new[] { "super_jackpot_panel", "super_jackpot_eligibility" };

		protected override void UpdatePanelState()
		{
			if (Panel == null) return;

			double totalBet = TotalBet;
			// The panel is ready when the bet reaches the minimum or the bet is zero or negative.
			bool isReady = MinTotalBet <= totalBet || totalBet <= 0;

			// Change design if current bet is too low
			if (isReady)
			{
				Panel.Enable();
				// When the panel is ready, the pools are split by the current bet. The tooltip
				// then shows the Super pool's minimum and whether that bet already reaches Super.
				CalculatePoolsEligibility(totalBet);
				ShowEligibleTooltip();
			}
			else
			{
				Panel.Disable();
				Panel.ShowTooltip(MinTotalBet);
			}
		}

		private void ShowEligibleTooltip()
		{
			var totalBet = TotalBet;

			// This is the Super pool's minimum bet. First throws when there is no Super pool.
			var minBet = JackpotGame.Jackpot.Pools.Where(p => p.Type == JackpotPoolType.Super).Select(c => c.MinBetAmount).First();
			bool isSuper = JackpotGame.EligiblePoolTypes(totalBet).Contains(JackpotPoolType.Super);

			Panel.ShowTooltip(minBet, isSuper);
		}

		private void CalculatePoolsEligibility(double bet)
		{
			var eligible = JackpotGame.EligiblePoolTypes(bet);
			var nonEligible = JackpotGame.NotEligiblePoolTypes(bet);
			Panel.ChangePoolsState(eligible, nonEligible);
		}


		protected override async void PanelOnShowInfo()
		{
			// Taps while the popup is open are ignored. Unlike the regular panel, a second tap
			// does not close it.
			if (_infoPopup != null) return;

			Log.Info(LogCategory.Feature, "Show Jackpot info popup");

			if (!await RemoteAssetsHandler.RequestAndWait("super_jackpot_info_popup", DisposeToken, ViewContext, OverlayFactory)) return;

			// The scene is held for the whole time the popup is shown and released once it closes.
			SceneHolder.Hold();
			await this.CreateAndShowPopup(OverlayFactory, () => _infoPopup = UIFactory.Create<View.JackpotInfoPopup, MultiSceneResourceAttribute>(true, 1), InfoViewContext, new JackpotInfoShowingBehaviour(PanelWrapped));
			SceneHolder.Release();
			Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.JackpotTopPanelInfoEvent())
				.ApplyFunnel("jackpot")
				.Build());

			_infoPopup = null;
		}

		protected override async Task PreparePanel()
		{
			Panel.CreateTouchHook(MachineTouchHook);
			// Tooltips go in ascending pool-type order, one minimum bet per pool.
			Panel.SetPoolTooltips(JackpotGame.Jackpot.Pools.OrderBy(p => p.Type).Select(p => p.MinBetAmount).ToArray());

			var reward = _jackpotProgressionService.GetPointsReward();
			// The reward is cleared before it is shown, so a later PreparePanel does not show it
			// again.
			if (!TypeExtensions.IsInsignificant(reward))
			{
				_jackpotProgressionService.ClearPointsReward();
				await ShowProgressionReward(reward);
			}

			// The controller can be disposed during the await above. This check stops the sequence
			// from touching the panel after that, and the same holds after the level-up below.
			if (!IsControllerAlive) return;

			if (_jackpotProgressionService.HasReward)
				await ShowJackpotLevelUp();

			if (!IsControllerAlive) return;

			SetJackpotProgression();
		}

		private async Task ShowProgressionReward(double points)
		{
			Log.Info(LogCategory.Feature, "Show jackpot progression tooltip");

			// When a level-up reward is pending, the reward animation runs under an invisible
			// overlay on the view context. Without one, it runs with no overlay.
			if (_jackpotProgressionService.HasReward)
			{
				using (_invisibleOverlayFactory.Show(ViewContext))
					await Panel.ShowProgressionReward(_jackpotProgressionService.PreviousJakpotProgressionInfo, points);
			}
			else
			{
				await Panel.ShowProgressionReward(_jackpotProgressionService.PreviousJakpotProgressionInfo, points);
			}
		}

		private void SetJackpotProgression()
		{
			var progressionInfo = _jackpotProgressionService.CurrentJakpotProgressionInfo;

			if (progressionInfo != BRITEVEX.Jackpot.API.Dto.JackpotProgressionInfoModel.Empty)
				Panel.SetProgressionInfoButttonText(progressionInfo);
			else
			{
				// When no progression info exists yet, the button stays disabled, and
				// SetProgressionInfo sets its text once progress is updated.
				_jackpotProgressionService.ProgressUpdated += SetProgressionInfo;
				Panel.DisableProgressionButton();
			}
		}

		private void SetProgressionInfo()
		{
			var progressionInfo = _jackpotProgressionService.CurrentJakpotProgressionInfo;
			Panel.SetProgressionInfoButttonText(progressionInfo);
		}

		private Task ShowJackpotLevelUp()
		{
			return CommandFactory.Get<Command.ShowJackpotLevelUpCommand>().Execute(this, OverlayFactory);
		}

		protected override void OnDispose()
		{
			// Removing the handler is harmless if it was never added, which happens when
			// progression info was already there.
			_jackpotProgressionService.ProgressUpdated -= SetProgressionInfo;
			base.OnDispose();
		}
	}
}
