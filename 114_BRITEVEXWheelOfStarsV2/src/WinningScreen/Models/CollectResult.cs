/*
 * Carries the outcome of collecting a reward: a success flag, the close action to take, and a
 * machine id that is -1 unless a machine is to be opened.
 */
using SF.Common.Model;
using SF.Common.UI;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Models
{
    internal class CollectResult
    {
        public readonly bool Success;
        public readonly int MachineId;
        public readonly WOSCloseAction CloseAction;

        public CollectResult(bool success, WOSCloseAction closeAction, int machineId = -1)
        {
            Success = success;
            CloseAction = closeAction;
            MachineId = machineId;
        }
    }
}
