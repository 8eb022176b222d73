/*
 * Modes of the bottom panel's spin button. Spin is 0 and the default.
 */
namespace BRITEVEX.Machines.UI.Panels
{
    public enum MachineBottomPanelSpinButtonState
		{
			Spin,
			Stop,
			Skip,
			SpinWithoutAutospin,
			AutospinStop
		}
}
