/*
 * Opens the live Snake map. It fetches fresh board info under a loading overlay and closes with
 * Close when the storage is empty; otherwise it loads previews, binds the board data and expiry
 * time, and can play an unlock animation before showing. The base class provides the timer, the
 * sounds and the result handling.
 */
using XLog;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Snakes.API;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeMapController : SnakeMapBaseController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("SnakeMapController");
		
		/// <summary>
		/// Set by WithAdditionalAction before start and read once in OnStart.
		/// </summary>
		private MapAdditionalAction _additionalAction;

		public SnakeMapController(
			UIFactory uiFactory, 
			IOverlayFactory overlayFactory,
			ISnakesService snakesService,
			Game game,
			GenericCommandProxy cmdProxy,
			SnakeEventsSettings snakeSettings, IDynamicAssetsService assetsService) : base(uiFactory, overlayFactory, snakesService, game, cmdProxy, snakeSettings, assetsService)
		{
		}

		protected override async void OnStart()
		{
			BoardStorage mapModel;

			// The overlay covers only the info request; it is released before the model is
			// checked.
			using (OverlayFactory.Show(ViewContext))
			{
				var gameFullInfoModel = await SnakesService.GetInfo();
				mapModel = gameFullInfoModel.Storage;
			}

			if (mapModel == BoardStorage.Empty)
			{
				Log.Error("Board Storage is Empty", null);
				
				Complete(BoardMapResult.Close);
				
				return;
			}
			
			await TrySetPreviewImages(mapModel);
			
			// Preview loading may outlast the controller, so setup stops here if it did.
			if(IsControllerAlive == false)
				return;
			
			_expiredUtcDateTime = mapModel.ExpiredDateTimeUtc;
			_popup.SetChallengeCompleteReward(mapModel.ChallengeCompleteReward).WithBoards(mapModel);

			// Runs before ShowPopup, so the unlock animation is configured on the view before it
			// is shown.
			HandleAdditionalAction();
			
			ShowPopup();
			base.OnStart();
		}
		
		public void WithAdditionalAction(MapAdditionalAction action)
		{
			_additionalAction = action;
		}
		
		/// <summary>
		/// Only Unlock has an effect; any other value leaves the popup unchanged.
		/// </summary>
		private void HandleAdditionalAction()
		{
			if(_additionalAction == MapAdditionalAction.Unlock)
				_popup.WithUnlockAnimation(); 
		}
	}
}
