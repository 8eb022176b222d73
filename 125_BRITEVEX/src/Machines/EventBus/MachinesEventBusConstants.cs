/*
 * Event-name strings, each made from the class name and the constant's name, so no two of them
 * collide.
 */
namespace BRITEVEX.Machines.EventBus
{
    public class MachinesEventBusConstants
    {
        /// <summary>
        /// The value is a literal, so renaming a constant leaves its string unchanged.
        /// </summary>
        public const string TryLaunchBonusGame = "MachinesEventBusConstants.TryLaunchBonusGame";
        public const string BonusGameFinished = "MachinesEventBusConstants.BonusGameFinished";
        public const string ResumeStateMachineFromIdle = "MachinesEventBusConstants.ResumeStateMachineFromIdle";
        public const string ShowSecondCurrencyTooltip = "MachinesEventBusConstants.ShowSecondCurrencyTooltip";
        public const string RunMegaWin = "MachinesEventBusConstants.RunMegaWin";
    }
}
