/*
 * Creates the end-of-free-spins popup, whose scene path depends on the engine value looked up from
 * the spin's free-spin mode.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using SF.Common.View;
using ContentSystem.Scenes;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
	class CashSquadEndFreespinsPopupBuilder : IEndFreeSpinPopupBuilder
	{
		readonly string _pathTemplate;

		public CashSquadEndFreespinsPopupBuilder ( string pathTemplate )
		{
			_pathTemplate = pathTemplate;
		}

		public virtual EndFreespinsPopup CreatePopup ( MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null )
		{
			// The mode id is looked up in EngineByFsModeId and the result fills {0} in the
			// template, so a template ending end_{0}.object and value 2 yields end_2.object.
			var winMultiplier = CashSquadConstants.EngineByFsModeId[currentResponse.FreeSpinModeId];
			var path = string.Format(_pathTemplate, winMultiplier);

			var endFsPopup = factory.CreateAndInitialize<EndFreespinsPopup>(path, SceneVersion.Original);

			return endFsPopup;
		}
	}
}
