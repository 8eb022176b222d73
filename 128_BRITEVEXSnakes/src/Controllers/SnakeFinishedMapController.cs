/*
 * Shows the Snake map from the cached board model with every board marked complete, then lists any
 * map prizes once the map has finished opening. Before start, the caller may use WithRewards to
 * supply the rewards; if it doesn't, no prizes are shown. The base SnakeMapBaseController loads
 * preview images, runs the expiry countdown and turns the map popup's result into this
 * controller's result. A separate prize popup is created at initialization and disposed together
 * with the controller.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.Snakes.API;
using BRITEVEX.DynamicAssets.API;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Snakes.Prizes.UI;
using XLog;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeFinishedMapController : SnakeMapBaseController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("SnakeFinishedMapController");
		private readonly IControllerFactory _controllerFactory;
		/// <summary>
		/// Set only through WithRewards; it stays null if that was never called, and prizes then
		/// fall back to an empty list.
		/// </summary>
		private BoardRewardsListModel _boardRewardsListModel;
		/// <summary>
		/// Created in OnInitialize and disposed in OnDispose.
		/// </summary>
		private SnakeChallengePrize _prizePopup;
	
		public	SnakeFinishedMapController(
			UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			ISnakesService snakesService,
			Game game,
			IControllerFactory controllerFactory,
			GenericCommandProxy cmdProxy,
			SnakeEventsSettings snakeSettings, IDynamicAssetsService assetsService) : base(uiFactory, overlayFactory, snakesService, game, cmdProxy, snakeSettings, assetsService)
		{
			this._controllerFactory = controllerFactory;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_prizePopup = UIFactory.CreateAndInitialize<SnakeChallengePrize>();
		}

		public void WithRewards(BoardRewardsListModel rewardsListModel)
		{
			_boardRewardsListModel = rewardsListModel;
		}

		protected override async void OnStart()
		{
			// Reads the cached model rather than fetching, so the finished map shows whatever
			// state the service last stored.
			var mapModel = SnakesService.GetBoardCachedMapModel();
			
			// An empty storage ends the controller right away with Close, and no popup or timer is
			// started.
			if (mapModel == BoardStorage.Empty)
			{
				Log.Error("Board Storage is Empty", null);
				
				Complete(BoardMapResult.Close);
				
				return;
			}
			
			// Every board is marked completed before previews and the popup are bound to the
			// model.
			mapModel.CompleteAllBoards();
			
			await TrySetPreviewImages(mapModel);
			
			if(IsControllerAlive == false)
				return;
			
			// Needs to be set before base.OnStart, because the countdown started there reads this
			// value on every tick.
			_expiredUtcDateTime = mapModel.ExpiredDateTimeUtc;
			
			_popup.SetChallengeCompleteReward(mapModel.ChallengeCompleteReward).WithBoards(mapModel);
			// Prizes wait until the popup has opened and its animation has finished, so the
			// rewards controller appears on top of a map that is already settled.
			_popup.Opened += async () =>
			{
				await _popup.WaitAnimation();
				
				if (IsControllerAlive == false)
					return;
				
				// Keeps only map prizes. Missing rewards become BoardRewardsListModel.Empty, which
				// ProceedPrizes then skips.
				var modelToShow = _boardRewardsListModel?.FilterOnlyMapPrize() ?? BoardRewardsListModel.Empty;
				ProceedPrizes(modelToShow);
			};
			
			ShowPopup();
			base.OnStart();
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			_prizePopup.DisposeIfNotNull();
		}
		/// <summary>
		/// Starts SnakeRewardsController only when the list has rewards, tagging their source as
		/// "Map".
		/// </summary>
		private async void ProceedPrizes(BoardRewardsListModel boardRewardsListModel)
		{
			if (boardRewardsListModel.HasRewards)
			{
				await this.CreateAndAddController<SnakeRewardsController, Monosyne.Unit>(_controllerFactory,
					OverlayFactory,
					cf => 
						cf.CreateEx<SnakeRewardsController>(new BoardRewardsControllerParameters(
							boardRewardsListModel,
							BoardRewardSourceType.Map.ToString())));
			}
		}
	}
}
