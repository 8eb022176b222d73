/*
 * Keeps the four state names ("show", "hide", "static", "game") that a bet-selection popup uses,
 * as settable properties behind IBetSelectionPopupStateContext, so callers can replace any of them
 * while the rest keep their defaults.
 */
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
	public class BetSelectionPopupStateContext : IBetSelectionPopupStateContext
	{
		private string _showState = "show";
		private string _hideState = "hide";
		private string _staticState = "static";
		private string _gameState = "game";

		public string ShowState
		{
			get { return _showState; }
			set { _showState = value; }
		}

		public string HideState
		{
			get { return _hideState; }
			set { _hideState = value; }
		}

		public string StaticState
		{
			get { return _staticState; }
			set { _staticState = value; }
		}

		public string GameState
		{
			get { return _gameState;}
			set { _gameState = value; }
		}
	}
}
