/*
 * Topic and event names under which StartBonusFreeSpinComponent receives its start request.
 */
namespace BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin
{
    public class StartBonusFreeSpinEventBusData
    {
        public const string BonusFreeSpinTopic = "Sm.BonusFreeSpin";
        public const string StartBonusFreeSpinEvent = "StartBonusFreeSpin";
    }
}
