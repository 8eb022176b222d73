/*
 * Machine composition: seven child controllers, with recovery and expiration marked as not in the
 * lobby, and the item-popup recovery listed before the introduction flow that publishes its
 * trigger.
 */
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public class AuctionsMachineMainController : AuctionsMainControllerBase
	{
		public AuctionsMachineMainController(IControllerFactory controllerFactory) : base(controllerFactory) { }

		protected override void OnStart()
		{
			AddController<AuctionsItemPopupsRecoveryController>();
			AddController<AuctionsCollectFlowController>();
			AddController<AuctionsIntroductionFlowController>();
			AddController<AuctionsWidgetFlowController>();
			AddController<AuctionsMainScreenRecoveryFlowController>(c => c.IsInLobby = false);
			AddController<AuctionsExpirationController>(c => c.IsInLobby = false);
			AddController<AuctionsArenaUserActionsController>();
		}
	}
}
