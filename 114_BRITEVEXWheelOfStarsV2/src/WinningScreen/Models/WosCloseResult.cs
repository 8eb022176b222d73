/*
 * Holds the final result of the winning screen: the close action to perform and a machine id,
 * which stays -1 when no machine applies.
 */
using SF.Common.Model;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Models
{
    internal class WosCloseResult
    {
        public readonly int MachineId;
        public readonly WOSCloseAction Action;

        public WosCloseResult(WOSCloseAction action, int machineId = -1)
        {
            MachineId = machineId;
            Action = action;
        }
    }
}
