/*
 * Holds string keys the slot feature shares: endpoint pieces, feature names, popup text, and the
 * topic and event names of its launch flow.
 */
namespace BRITEVEX.MfeSlot.Constants
{
    internal static class MfeSlotConstants
    {
        public const string MfeOrchestratorStatus = "mfe-status";

        public const string MfeFeatureName = "MFE";

        public const string MfeSlotStarterFeatureName = "MfeSlot";

        public const string RestorePopupTitleText = "You have an unfinished Mfe Slot Bonus!";

        public const string Topic = "MfeSlotFlow";

        public const string MfeSlotLaunchFlowCompleted = "MfeSlotFlowCompleted";

        public const string MfeSlotDownloadComplete = "MfeSlotDownloadComplete";

        public const string MfeSlotDownloadInterrupted = "MfeSlotDownloadInterrupted";

        public const string MfeSlotLaunchComplete = "MfeSlotLaunchComplete";

        public const string FlowInterrupted = "FlowInterrupted";

        public const string AppUpdateRequired = "AppUpdateRequired";

        /// <summary>
        /// Builds the relative path for the resource call; for example, machine id 42 gives
        /// "mfe/42".
        /// </summary>
        public static string GetMfeMachineResourcesEndpointPath(int machineId) => $"mfe/{machineId}";
    }
}
