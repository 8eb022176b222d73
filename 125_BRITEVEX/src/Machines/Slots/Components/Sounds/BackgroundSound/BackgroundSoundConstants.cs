/*
 * Shared string keys for background sound: event-bus event names, trigger ids that the components
 * send to the orchestrator, and the two keys under which BackgroundSoundPresenter stores its
 * players.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound
{
    public static class BackgroundSoundConstants
    {
        public static string ForceStopSound = "ForceStopSound";
        public static string ForceContinueSound = "ForceContinueSound";

        /// <summary>
        /// Trigger ids sent to BackgroundSoundOrchestrator.DoAction by the components.
        /// </summary>
        public static string TriggerSpinId = "Spin";
        public static string TriggerStopId = "Stop";
        public static string TriggerGlobalContextLockedId = "GlobalContextLocked";
        public static string TriggerGlobalContextUnlockedId = "GlobalContextUnlocked";

        public static string TriggerInternalLocked = "TriggerInternalLocked";
        public static string TriggerInternalUnlocked = "TriggerInternalUnlocked";


        public static string ForceStopSoundBase = "ForceStopSoundBase";
        public static string ForceContinueSoundBase = "ForceContinueSoundBase";

        public const string RegularSpinMode = "RegularspinMode";
        public const string FreeSpinMode = "FreespinMode";

        public const string GlobalContextLocked = "GlobalContextLocked";
    }
}
