/*
 * Builds the end-of-free-spins popup from one fixed scene path and ignores both responses, so
 * every call loads the same scene.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;

	public class EndFreeSpinPopupBuilder : IEndFreeSpinPopupBuilder {
		private readonly string _path;

		public EndFreeSpinPopupBuilder(string path) {
			this._path = path;
		}

		public EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null) {
			return factory.CreateAndInitialize<EndFreespinsPopup>(_path);
		}
	}
}
