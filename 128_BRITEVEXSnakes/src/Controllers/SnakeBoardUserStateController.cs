/*
 * Fills in the Snake-specific pieces of the shared board user-state flow in
 * BoardUserStateControllerBase: which commands open the map, the board and the finished map, which
 * popup reports game over, and how received dice are shown. The injected command factory resolves
 * the three open commands on each request. The Snake settings are passed to the base class and are
 * also handed to the dice-received popup controller. The "are you sure" path builds its popup
 * first, and moves on to the board only when the player picks RollNow.
 */
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using Monosyne;
using SF.Common.Controller;
using SF.Common.Controllers.Infra;
using SF.Common.FramePulse;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.Controllers;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Command.Interface;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.BoardGame.Segmentation;
using BRITEVEX.BoardGame.Service;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Coins;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Snakes.Commands;
using BRITEVEX.Snakes.Events;
using BRITEVEX.Snakes.Settings;
using BRITEVEX.Snakes.View;
using BRITEVEX.Snakes.View.Dice;
using XLog;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeBoardUserStateController : BoardUserStateControllerBase
	{
		/// <summary>
		/// Resolves the open-map, open-board and open-finished-map commands; each getter asks it
		/// for a command on every call.
		/// </summary>
		readonly ICommandFactory _commandFactory;
		/// <summary>
		/// Kept here in addition to the base so it can be passed into the dice-received controller
		/// parameters.
		/// </summary>
		readonly SnakeSettings _snakeSettings;

		public SnakeBoardUserStateController(
			UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IUserStateView userStateView,
			ICommandFactory commandFactory,
			IBoardProgressNotifyService progressNotifyService,
			API.ISnakesService snakesService,
			IBoardMovesReceivedNotifyService boardMovesReceivedNotifyService,
			Game game,
			SnakeSettings snakeSettings,
			GenericCommandProxy commandProxy,
			BoardGame.Utils.InGameProgressUpdateSynchronizer synchronizer,
			IControllerFactory controllerFactory
		) : base(
			uiFactory,
			overlayFactory,
			userStateView,
			progressNotifyService,
			boardMovesReceivedNotifyService,
			game,
			commandProxy,
			synchronizer,
			snakesService,
			snakeSettings,
			controllerFactory)
		{
			_commandFactory = commandFactory;
			_snakeSettings = snakeSettings;
		}

		protected override IOpenBoardMapCommand GetOpenBoardMapCommand()
		{
			return _commandFactory.Get<OpenSnakeMapCommand>();
		}

		protected override  PopupV3<Monosyne.Unit> CreateGameOverPopup()
		{
			return UIFactory.CreateAndInitialize<SnakeGameOverPopup>();
		}

		protected override IOpenBoardCommand GetOpenBoardCommand()
		{
			return _commandFactory.Get<OpenSnakeBoardCommand>();
		}

		protected override IOpenBoardFinishedMapCommand GetOpenBoardFinishedMapCommand()
		{
			return _commandFactory.Get<OpenSnakeFinishedMapCommand>();
		}

		/// <summary>
		/// Builds a child BoardMovesReceivedController that uses DiceReceivedPopup under the
		/// "snakes_dice_received_popup" key, placed at MovesReceivedLocation.Middle. The returned
		/// task finishes with that controller's MovesReceivedPopupResult.
		/// </summary>
		protected override Task<OperationResult<MovesReceivedPopupResult>> CreateBoardMovesReceivedController(BoardMovesReceivedModel model, IViewContext viewContext)
		{
			return this.CreateAndAddController<BoardMovesReceivedController<DiceReceivedPopup>, BoardMovesReceivedControllerParams, MovesReceivedPopupResult>(
				ControllerFactory,
				OverlayFactory,
				new BoardMovesReceivedControllerParams("snakes_dice_received_popup", model, _snakeSettings, BoardService, MovesReceivedLocation.Middle, false),
				null,
				null,
				viewContext);
		}

		/// <summary>
		/// Creates the popup asynchronously with StopToken, gives it the dice count and shows it in
		/// the given context. It opens the board only when the popup completed with RollNow.
		/// </summary>
		protected override async Task ShowAreYouSurePopup(int diceAmount, IViewContext context)
		{
			var popup = await UIFactory.CreateAndInitializeAsync<SnakeAreYouSurePopup>(StopToken);
			
			// The controller may have stopped while the popup was loading, so the popup is not
			// used after that.
			if(IsControllerAlive == false)
				return;
			
			popup.WithDiceAmount(diceAmount);
			var popupResult = await this.CreateAndShowPopup(OverlayFactory, () => popup, context);
			
			// The controller is checked again because showing the popup is a second await; a
			// cancelled or non-RollNow result leaves the board closed.
			if(IsControllerAlive && popupResult.IsCompleted && popupResult.Result == SnakeAreYouSurePopupResult.RollNow)
				await ShowBoard(context);
		}

		/// <summary>
		/// Returns false for every model, so this subclass never asks for the forced play-board
		/// flow, whatever moves were received.
		/// </summary>
		protected override bool IsForcePlayBoardFlow(BoardMovesReceivedModel model)
		{
			return false;
		}
	}
}
