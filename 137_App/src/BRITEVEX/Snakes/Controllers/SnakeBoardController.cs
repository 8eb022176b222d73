using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Builder;
using BRITEVEX.Snakes.Settings;
using BRITEVEX.Snakes.View;

namespace BRITEVEX.Snakes.Controllers
{
	/// <summary>
	/// The Snakes and Ladders board: the Snakes scenes (board, top panel with the board's prize, dice, out-of-rolls prompt,
	/// sounds, the player's pawn), rolls played on the Snakes service, the Snakes prize popups, and the video tutorial on
	/// the info button. A board is finished by its final coins prize; the next board then opens.
	/// </summary>
	public class SnakeBoardController : BoardController
	{
		private readonly ISnakesService _snakesService;
		private readonly SnakesBoardEventsListener _eventsListener;
		private readonly SnakeEventsSettings _eventsSettings;
		private readonly IOverlayFactory _overlayFactory;

		public SnakeBoardController(
			Game game,
			IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IControllerFactory controllerFactory,
			SnakeSettings settings,
			GenericCommandProxy cmdProxy,
			BoardBackgroundNodeBuilder backgroundNodeBuilder,
			SnakePawnMoveAnimationBuilder animationBuilder,
			ISnakesService snakesService,
			SnakesBoardEventsListener eventsListener,
			SnakeEventsSettings eventsSettings)
			: base(game, uiFactory, overlayFactory, controllerFactory, settings, cmdProxy, backgroundNodeBuilder, animationBuilder)
		{
			_snakesService = snakesService;
			_eventsListener = eventsListener;
			_eventsSettings = eventsSettings;
			_overlayFactory = overlayFactory;
		}

		protected override IBoardEventsListener BoardEventsListener => _eventsListener;

		protected override TimeSpan ImagesTimeOut => _eventsSettings.ImagesTimeOut;

		protected override SkuId BordFinishedRewardSkuId => SkuIdConstants.Coins;

		protected override BoardSounds CreateSounds() => UIFactory.CreateAndInitialize<SnakeSounds>();

		protected override BoardPopup CreateBoardPopup() => UIFactory.CreateAndInitialize<SnakeBoardPopup>();

		protected override BoardOutOfMovementsControl CreateOutOfMovesControl() => UIFactory.CreateAndInitialize<SnakeOutOfMovementsControl>();

		protected override BoardTopPanel CreateTopPanel() => UIFactory.CreateAndInitialize<SnakeBoardTopPanel>();

		protected override BoardMovementControl CreateMovementControl() => UIFactory.CreateAndInitialize<MovementControl>();

		protected override IBoardPawn CreatePawn() => UIFactory.CreateAndInitialize<SnakePawnItem>();

		protected override PopupV3<Unit> CreateGameOverPopup() => UIFactory.CreateAndInitialize<SnakeGameOverPopup>();

		/// <summary>
		/// One jump a third of a second, the same for steps, ladders and snakes.
		/// </summary>
		protected override PawnAnimationViewModel CreatePawnAnimationViewModel() => new PawnAnimationViewModel(333f, 1f, 1f, 1f, 1f);

		protected override Task<BoardGameFullInfoModel> GetBoardFullInfoModel() => _snakesService.GetInfo();

		protected override Task<BoardMovesModel> GetBoardMovesModel(int activeBoard) => _snakesService.GetBoardMovesModel(activeBoard);

		/// <summary>
		/// Each cell the pawn reaches is where the board is scrolled to (the pawn's position update does that).
		/// </summary>
		protected override void OnOneCellPassed(int cellIndex)
		{
		}

		/// <summary>
		/// The top panel shows the board's prize and how much the board's multiplier adds to it; the board's music plays.
		/// </summary>
		protected override Task InitializeChallenge()
		{
			var boardState = _gameInfo.BoardState;
			_topPanel.SetReward(boardState.Reward);
			_topPanel.SetPercentageBadge((int)boardState.CoinsMultiplier);
			_sounds.BackgroundSoundPlay();
			return Task.CompletedTask;
		}

		/// <summary>
		/// The final prize came: the board closes as finished, and the next board opens.
		/// </summary>
		protected override Task OnBoardComplete()
		{
			_popup.DoClose(BoardControllerResult.BoardFinish);
			return Task.CompletedTask;
		}

		/// <summary>
		/// A multiplier won on the roll raises the board's prize: the top panel shows the new prize and percentage.
		/// </summary>
		protected override void TryUpdateMultipliedReward(BoardRewardsListModel boardRewardsListModel)
		{
			var multiplier = boardRewardsListModel.Rewards.FirstOrDefault(r => r.Sku.Id == SkuIdConstants.BoardMultiplier);
			if (multiplier == null)
				return;
			var data = multiplier.Sku.GetData<BoardCompleteMultiplierSkuDataDto>();
			_topPanel.SetCoins(data.amount);
			_topPanel.SetPercentageBadge((int)data.multiplier);
		}

		protected override Task CreateAndAddRewardsOperationController(BoardRewardsControllerParameters prizeParameters)
		{
			return this.CreateAndAddController<SnakeRewardsController, Unit>(_controllerFactory, _overlayFactory,
				cf => cf.CreateEx<SnakeRewardsController>(prizeParameters));
		}

		/// <summary>
		/// The video tutorial plays with the board's music off, and the music comes back after it.
		/// </summary>
		protected override async Task ExecuteInfoButtonAction()
		{
			_sounds.BackgroundSoundOff();
			await _cmdProxy.Execute("BRITEVEX.Tutorial", "OpenVideoTutorial", new VideoTutorialParams
			{
				MediaCacheId = _eventsSettings.MediaCacheId,
				MediaPath = _eventsSettings.MediaPath,
				SourceController = this,
				VideoTutorialFile = _eventsSettings.VideoTutorialFile
			});
			if (IsControllerAlive)
				_sounds.BackgroundSoundPlay();
		}
	}
}
