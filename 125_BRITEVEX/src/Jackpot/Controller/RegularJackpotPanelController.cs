/*
 * Runs the regular jackpot panel, which is tied to the "jackpot_intro" asset tag. It opens and
 * closes the info popup on each info tap and enables or disables the panel against the current
 * bet. While the popup is open, the tooltip is hidden, and it is shown again afterwards only if it
 * was visible before.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using Monosyne;
using Monosyne.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Jackpot.UI;

namespace BRITEVEX.Jackpot.Controller
{
	public class RegularJackpotPanelController : JackpotPanelControllerBase<RegularJackpotPanel>
	{
		private JackpotInfoPopup _infoPopup;
		private bool _restoreTooltip;

		public RegularJackpotPanelController(SlotomaniaAnalytics analytics, ViewContext.Factory viewContextFactory, JackpotRepository jackpotRepository, UIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider, IRemoteAssetsHandler remoteAssetsHandler, IRemoteAssetsTagHandler remoteAssetsTagHandler, ICommandFactory commandFactory, IEventBusService eventBusService)
			: base(analytics, viewContextFactory, jackpotRepository, uiFactory, overlayFactory, userInfoProvider, remoteAssetsHandler, remoteAssetsTagHandler, commandFactory, eventBusService)
		{
		}

		protected override string[] AssetsTags => new[] { "jackpot_intro" };

		/// <summary>
		/// Each info tap toggles the popup. A tap with no popup open loads "jackpot_info_popup" and
		/// shows it while the scene is held. A tap while it is open closes it. Both paths then
		/// clear _infoPopup and restore the tooltip if needed.
		/// </summary>
		protected override async void PanelOnShowInfo()
		{
			if (_infoPopup == null)
			{
				if (await RemoteAssetsHandler.RequestAndWait("jackpot_info_popup", DisposeToken, ViewContext, OverlayFactory))
				{
					// The tooltip's visibility is saved before hiding it, so the code below brings
					// it back only if the player had it on screen.
					_restoreTooltip = Panel.IsTooltipVisible;
					Panel.HideTooltip();

					SceneHolder.Hold();
					await this.CreateAndShowPopup(OverlayFactory, () => _infoPopup = UIFactory.Create<JackpotInfoPopup, MultiSceneResourceAttribute>(true, 0), InfoViewContext, new JackpotInfoShowingBehaviour(PanelWrapped));
					SceneHolder.Release();
					Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.JackpotTopPanelInfoEvent())
						.ApplyFunnel("jackpot")
						.Build());
				}
			}
			else
				_infoPopup.DoClose(Unit.Nothing);

			// This is also reached when the asset load fails, so the next tap starts fresh.
			_infoPopup = null;
			if (_restoreTooltip)
			{
				_restoreTooltip = false;
				Panel.ShowTooltip(MinTotalBet);
			}
		}

		protected override void UpdatePanelState()
		{
			if (Panel == null) return;

			double totalBet = TotalBet;
			// The panel is ready when the bet reaches the minimum or the bet is zero or negative.
			// With a minimum of 500, a bet of 300 disables the panel, while 500 or 0 enables it.
			bool isReady = MinTotalBet <= totalBet || totalBet <= 0;

			// Change design if current bet is too low
			if (isReady)
				Panel.Enable();
			else
				Panel.Disable();

			Panel.ShowTooltip(MinTotalBet);
		}
	}
}
