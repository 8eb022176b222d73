/*
 * Shows the popup announcing newly unlocked machines and acts on the player's choice. OnStart
 * prepares the popup from Games and shows it modally. It then either launches the first game or
 * dispatches an arena event for the lobby, and calls Complete on each return path. The abstract
 * base supplies fast initialization, empty lifecycle hooks and LaunchGame, which builds launch
 * parameters and sends them through the launch proxy.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Controllers.Infra.Events;
// using Core.EventBus.Services.Infra; (a namespace the program does not hold; nothing of it is used here)
using EventBus.Services;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
// using BRITEVEX.Events.Machines; (a namespace the program does not hold; nothing of it is used here)
// using BRITEVEX.Events.PurchaseCash; (a namespace the program does not hold; nothing of it is used here)
using SM.EventWrappers;
using SM.EventWrappers.Machines;
using SM.EventWrappers.Machines.Events;
// using BRITEVEX.Facebook; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Settings.API;
using BRITEVEX.Machines.UI.Popups.MachineUnlocked;
using BRITEVEX.Model;
using BRITEVEX.PlayerProfile;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.RemoteResourcesExtensions;
using BRITEVEX.Social.Base.Events.Friends;
using BRITEVEX.Social.Base.Events.User;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.EventBusExtensions.Events;

namespace BRITEVEX.Machines.Controllers.Popups
{
	public class MachineUnlockedPopupController : MachineUnlockedViewControllerBase
	{
		/// <summary>
		/// Set by the creator before start. Only the first one or two entries are shown, and
		/// Games[0] is the one that Machine1 launches.
		/// </summary>
		public GameModel[] Games;
		private readonly UIFactory _uiFactory;
		private readonly RemoteResourceManagerStrategy _remoteResourceManagerStrategy;
		private readonly IGameIconProvider _gameIconProvider;

		private BRITEVEX.Machines.UI.Popups.MachineUnlocked.MachineUnlockedPopup _popup;

		public MachineUnlockedPopupController(UIFactory uiFactory, RemoteResourceManagerStrategy remoteResourceManagerStrategy, IGameIconProvider gameIconProvider, IGameIconViewModelBuilder gameIconViewModelBuilder, LaunchGameProxy launchGameProxy)
			: base(gameIconViewModelBuilder, launchGameProxy)
		{
			_uiFactory = uiFactory;
			_remoteResourceManagerStrategy = remoteResourceManagerStrategy;
			_gameIconProvider = gameIconProvider;
		}

		protected override async void OnStart()
		{
			await PreparePopup();

			// _popup stays null when Games has no entries, so the controller completes without
			// showing anything.
			if (_popup == null)
			{
				Complete(Unit.Nothing);
				return;
			}

			OperationResult<BRITEVEX.Machines.UI.Popups.MachineUnlocked.MachineUnlockedPopupDestination> result = await ViewContext.ShowModal(_popup, StopToken);
			// IsControllerAlive stops any action once the controller has stopped while the modal
			// was open; any other destination just completes.
			if (result.IsCompleted && IsControllerAlive)
			{
				if (result.Result == MachineUnlockedPopupDestination.Machine1)
				{
					await LaunchGame(Games[0]);
				}
				else if (result.Result == MachineUnlockedPopupDestination.BackToLobby)
				{
					DispatchBubblingEvent(new OpenArenaEvent(BRITEVEX.Contracts.Arena.ArenaDestination.Home));
				}
			}

			Complete(Unit.Nothing);
		}

		private Tuple<GameModel, Monosyne.Sprite.SpriteFrameSheet> GetMachine(GameModel game)
		{
			var iconSprite = _gameIconProvider.Get(game);
			var tuple = new Tuple<GameModel, Monosyne.Sprite.SpriteFrameSheet>(game, iconSprite);

			return tuple;
		}

		protected override void OnDispose()
		{
			// DisposeIfNotNull covers the case where no popup was created because Games was empty.
			_popup.DisposeIfNotNull();
		}

		private async Task PreparePopup()
		{
			if (Games.IsNullOrEmpty())
			{
				return;
			}

			_popup = await _uiFactory.CreateAndInitializeAsync<MachineUnlockedPopup>(StopToken);

			// If the controller stopped during the async creation, the popup is left unconfigured,
			// though OnDispose still disposes it.
			if (IsControllerAlive)
			{
				// Play now is offered only for a single game that needs no app update and whose
				// resources are downloaded. Two games give false even if both are downloaded.
				_popup.CanPlayNow = Games.Length == 1 && !Games[0].AppUpdateRequired && _remoteResourceManagerStrategy.IsDownloaded(Games[0].GameId);

				var machineModel1 = GetMachine(Games[0]);
				// This stays null for a single game, so the popup gets one machine and a null
				// second slot; a third or later game is never passed.
				Tuple<GameModel, Monosyne.Sprite.SpriteFrameSheet> machineModel2 = null;
				if (Games.Length > 1)
				{
					machineModel2 = GetMachine(Games[1]);
				}

				_popup.SetMachines(machineModel1, machineModel2);
			}
		}
	}

	public abstract class MachineUnlockedViewControllerBase : ControllerWithResultBase
	{
		private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
		private readonly LaunchGameProxy _launchGameProxy;

		protected MachineUnlockedViewControllerBase(IGameIconViewModelBuilder gameIconViewModelBuilder, LaunchGameProxy launchGameProxy)
		{
			_gameIconViewModelBuilder = gameIconViewModelBuilder;
			_launchGameProxy = launchGameProxy;
		}

		public override bool HasFastInitialization
		{
			get
			{
				return true;
			}
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
		}

		/// <summary>
		/// Builds launch parameters tagged with the unlock popup source and returns the proxy's
		/// task, so OnStart awaits the launch before completing.
		/// </summary>
		protected Task LaunchGame(GameModel game)
		{
			var parameters = new LaunchGameParams()
			{
				GameIconViewModel = _gameIconViewModelBuilder.Build(game),
				LaunchSource = GameLaunchSource.UnlockPopup
			};

			return _launchGameProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", parameters);
		}
	}
}
