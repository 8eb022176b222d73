/*
 * Names the slot feature's event bus notifications; the first comes from the payload class name
 * via nameof, so renaming that class changes the event name.
 */
namespace BRITEVEX.MfeSlot.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string UserBonusMfeSlotSkuStartCollectingNotification = nameof(UserBonusMfeSlotSkuStartCollecting);

        public const string MfeMachineSkuDataNotification = "MfeMachineSkuData";

        public const string MfeSpinSessionCompleteNotification = "MfeSpinSessionComplete";

        public const string MfeSlotCloseRequestNotification = "MfeSlotCloseRequest";

        public const string MfeSlotTryStartNotification = "MfeSlotTryStart";
    }
}
