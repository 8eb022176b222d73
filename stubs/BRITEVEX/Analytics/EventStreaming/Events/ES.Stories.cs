// Stand-in for the framework's event-stream events of the machine stories (BRITEVEX.Analytics.EventStreaming.Events.ES):
// a cut scene started, clicked and ended (with whether it was skipped), each with its step, machine, source type and run.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent CutSceneStartedEvent(string stepId, string machineId, string sourceType, string runId) =>
            Event(nameof(CutSceneStartedEvent), ("stepId", stepId), ("machineId", machineId), ("sourceType", sourceType), ("runId", runId));

        public static EventStreamEvent CutSceneUserActionEvent(string stepId, string machineId, string sourceType, string runId) =>
            Event(nameof(CutSceneUserActionEvent), ("stepId", stepId), ("machineId", machineId), ("sourceType", sourceType), ("runId", runId));

        public static EventStreamEvent CutSceneEndedEvent(string stepId, string machineId, string sourceType, string runId, string isSkipped) =>
            Event(nameof(CutSceneEndedEvent), ("stepId", stepId), ("machineId", machineId), ("sourceType", sourceType), ("runId", runId),
                ("isSkipped", isSkipped));
    }
}
