// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Params.SlotSyncEvents.SlotSyncEventsExtensions is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Params.SlotSyncEvents
{
    public static partial class SlotSyncEventsExtensions
    {
        public static void AnimateDelta(this global::Monosyne.Ext.Utils.ProgressAnimator self, double delta, float arg1) { }
        public static void SetRespinRecoveryInitialValue(this global::Monosyne.Ext.Utils.ProgressAnimator self, double value) { }
    }
}
