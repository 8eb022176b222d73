/*
 * Keeps a lookup from the localized jackpot cheat labels to SpinCheat values and listens on the
 * event bus for the jackpot panel's cheat click notification. OnInitialize fills the lookup and
 * opens the subscription. OnDispose releases the subscription, so OnInitialize must have run first
 * within the controller's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
// using Core.EventBus.Services.Infra; (a namespace the program does not hold; nothing of it is used here)
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne;
using SF.Common.Model.Game;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
	public class JackpotCheatController : UIControllerBase
	{
		private readonly IEventBusService _busService;
		private readonly GameStateMachineComponent _gameStateMachineComponent;
		private readonly ICommandFactory _commandFactory;

		/// <summary>
		/// The keys are the same AppResources label strings that the cheat popup writes into its
		/// type field, so a chosen label maps back to its SpinCheat.
		/// </summary>
		private readonly Dictionary<string, SpinCheat> _cheatsConfig = new Dictionary<string, SpinCheat>();

		private IDisposable _onCheatClicked;

		public JackpotCheatController(IEventBusService busService, GameStateMachineComponent gameStateMachineComponent, UIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
		{
			_busService = busService;
			_gameStateMachineComponent = gameStateMachineComponent;
			_commandFactory = commandFactory;
		}

		protected override void OnInitialize()
		{
			// Dictionary.Add throws on a duplicate key, so this throws if OnInitialize runs twice
			// on one instance or if both labels localize to identical text.
			_cheatsConfig.Add(AppResources.JackpotCheat_WinJackpot, SpinCheat.WinJacpot);
			_cheatsConfig.Add(AppResources.JackpotCheat_StopOnWheel, SpinCheat.StopOnWheel);

			_onCheatClicked = _busService.SubscribeSimple("BRITEVEX.Jackpots", "JackpotPanelCheatClicked", OnJackpotCheatClick);
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// If OnInitialize never ran, _onCheatClicked is still null and this call throws.
			_onCheatClicked.Dispose();
		}

		private async void OnJackpotCheatClick()
		{
		}

		private Task SendJackpotCheat(Tuple<string, int> cheat)
		{
			return TaskUtils.CompletedTask;
		}

		private SpinCheat GetCheatType(string cheatValue)
		{
			SpinCheat cheatType;

			if (!_cheatsConfig.TryGetValue(cheatValue, out cheatType))
			{
				return SpinCheat.None;
			}

			return cheatType;
		}

		private Task<Tuple<string, int>> GetJackpotCheat()
		{
			var scope = _commandFactory.WithScope(Scope);

			var command = scope.Get<JackpotCheatCommand>();

			return command.Execute(this);
		}
	}
}
