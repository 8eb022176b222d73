/*
 * Maps two configuration cheat events onto the game state machine: ConfigCheatEvent sets
 * SpinCheat.PremiumCheatPlayMore and ConfigInfinityCheatEvent sets SpinCheat.BullCrapCheat.
 */
using Core.Controllers.Infra.Events;
using SF.Common.Model.Game;
using BRITEVEX.Machines.Controllers.Events;

namespace BRITEVEX.Machines.Slots.Components.Dev
{
	internal class ConfigCheatComponent : SlotComponentBase
	{
		private readonly GameStateMachineComponent _gameStateMachineComponent;

		public ConfigCheatComponent(GameStateMachineComponent gameStateMachineComponent)
		{
			_gameStateMachineComponent = gameStateMachineComponent;
		}

		protected override bool HandleEvent(IEvent e)
		{
			if (e is ConfigCheatEvent)
			{
				_gameStateMachineComponent.SetCheat(SpinCheat.PremiumCheatPlayMore);
			}

			if (e is ConfigInfinityCheatEvent)
			{
				_gameStateMachineComponent.SetCheat(SpinCheat.BullCrapCheat);
			}

			// Both checks fall through, so every event still reaches the base handler.
			return base.HandleEvent(e);
		}
	}
}
