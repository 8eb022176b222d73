/*
 * Groups the end-of-free-spins popup component holder with the machine popup sharing settings, so
 * both can be passed as a single constructor dependency.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using BRITEVEX.Machines.Settings;
	using BRITEVEX.Machines.Slots.Components.PopupsComponents;

	public class EndFreespinsPopupsHolder { 
		public readonly EndFreespinPopupComponentHolder EndFreespinPopupComponentHolder;
		public readonly MachinePopupSharingSettings MachinePopupSharingSettings;

		public EndFreespinsPopupsHolder(EndFreespinPopupComponentHolder endFreespinPopupComponentHolder, MachinePopupSharingSettings machinePopupSharingSettings) {
			EndFreespinPopupComponentHolder = endFreespinPopupComponentHolder;
			MachinePopupSharingSettings = machinePopupSharingSettings;
		}
	}
}
