/*
 * Builds the end-of-free-spins popup from a path template whose placeholder is filled with the
 * current response's free-spin mode id, so each mode can load its own scene.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;

	public class EndFreeSpinByModeIdPopupBuilder : IEndFreeSpinPopupBuilder {
		private readonly string _path;

		public EndFreeSpinByModeIdPopupBuilder(string path) {
			_path = path;
		}

		public EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null) {
			// For example, the template "popup_{0}" with mode id 3 gives the path "popup_3".
			string path = string.Format(_path, currentResponse.FreeSpinModeId);

			return factory.CreateAndInitialize<EndFreespinsPopup>(path);
		}
	}
}
