/*
 * Builds the self-closing lose popup from a path template filled with the response's free-spin
 * mode id. CreatePopup is virtual so subclasses can override it.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Resources;

	public class LooseFreeSpinNoButtonByModeIdPopupBuilder : IEndFreeSpinPopupBuilder {
		private readonly string _path;

		public LooseFreeSpinNoButtonByModeIdPopupBuilder(string path) {
			_path = path;
		}

		public virtual EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null) {
			string path = string.Format(_path, currentResponse.FreeSpinModeId);

			return factory.CreateAndInitialize<LooseFreeSpinsNoButtonPopup>(path);
		}
	}
}
