/*
 * Builds the self-closing lose popup from one fixed scene path and ignores both responses.
 * CreatePopup is virtual so subclasses can override it.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;

	public class LooseFreeSpinNoButtonPopupBuilder : IEndFreeSpinPopupBuilder {
		private readonly string _path;

		public LooseFreeSpinNoButtonPopupBuilder(string path) {
			this._path = path;
		}

		public virtual EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null) {
			return factory.CreateAndInitialize<LooseFreeSpinsNoButtonPopup>(_path);
		}
	}
}
