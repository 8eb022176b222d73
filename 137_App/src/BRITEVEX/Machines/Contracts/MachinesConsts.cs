// Stand-in written from the program's callers: BRITEVEX.Machines.Contracts.MachinesConsts is used here but not held by this program.

namespace BRITEVEX.Machines.Contracts
{
    public partial class MachinesConsts
    {
        // The vibration kinds the machines ask for over "Vibration"/"Vibrate" (as an int); the caller names only this one, its value is ours.
        public enum VibrateTypes { ActivatePopup }
    }
}
