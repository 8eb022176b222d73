/*
 * Lobby composition: five child controllers, with the expiration and main-screen recovery
 * controllers flagged as lobby, and no introduction, collect, widget or item-popup recovery flows.
 */
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public class AuctionsLobbyMainController : AuctionsMainControllerBase
	{
		public AuctionsLobbyMainController(IControllerFactory controllerFactory) : base(controllerFactory) { }

		protected override void OnStart()
		{
			AddController<AuctionsExpirationController>(c => c.IsInLobby = true);
			AddController<AuctionsMainScreenRecoveryFlowController>(c => c.IsInLobby = true);
			AddController<AuctionsDeepLinkController>();
			AddController<AuctionsLobbyIconFlowController>();
			AddController<AuctionsArenaUserActionsController>();
		}
	}
}
