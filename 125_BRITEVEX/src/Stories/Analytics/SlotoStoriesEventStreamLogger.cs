/*
 * Turns cut scene lifecycle calls into event stream events and hands them to the analytics
 * service. The start, finish and click methods pass an ES factory method to a helper. The helper
 * calls it with the cut scene's step id, machine id, the literal "machine" and the run id, then
 * builds and logs the event through the analytics event builder. The loading time, time spent and
 * choice methods are virtual with empty bodies, so they send nothing unless a subclass overrides
 * them.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Stories.Model.CutScene;
using System;
using EventStreaming;

namespace BRITEVEX.Stories.Analytics
{
    /// <summary>
    /// Отправляет события в Event Streaming Server.
    /// </summary>
    public class SlotoStoriesEventStreamLogger : ISlotoStoriesEventStreamLogger
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public SlotoStoriesEventStreamLogger(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogCutSceneStarted(StoryCutSceneModel cutSceneModel)
        {
            LogEvent
            (
                ES.CutSceneStartedEvent,
                cutSceneModel
            );
        }
        /// <summary>
        /// isWasSkipped is sent as bool.ToString text, "True" or "False".
        /// </summary>
        public void LogCutSceneFinished(StoryCutSceneModel cutSceneModel, bool isWasSkipped)
        {
            LogFinishedEvent
            (
                ES.CutSceneEndedEvent,
                cutSceneModel,
                isWasSkipped
            );
        }

        public void LogCutSceneOnClick(StoryCutSceneModel cutSceneModel)
        {
            LogEvent
            (
                ES.CutSceneUserActionEvent,
                cutSceneModel
            );
        }
        public virtual void LogCutSceneLoadingTime(StoryCutSceneModel cutSceneModel, CutSceneType type, int time) { }

        public virtual void LogTimeSpentOnCutScene(StoryCutSceneModel cutSceneModel, CutSceneType type, int time) { }

        public virtual void LogCutSceneChoice(StoryCutSceneModel cutSceneModel, int selectedChoice, int totalChoices) { }

        /// <summary>
        /// The four strings reach the factory in a fixed order: step id, machine id as text, the
        /// fixed kind "machine", then run id as text. A factory with a different parameter order
        /// would receive the fields under the wrong names.
        /// </summary>
        private void LogEvent(Func<string, string, string, string, EventStreamEvent> streamEventFunc, StoryCutSceneModel cutSceneModel)
        {
            _analytics.LogEvent
            (
                _analytics
                    .CreateEventBuilder
                    (
                        streamEventFunc.Invoke
                        (
                            cutSceneModel.StepId,
                            cutSceneModel.MachineId.ToString(),
                            "machine",
                            cutSceneModel.RunId.ToString()
                        )
                    )
                    .Build()
            );
        }

        /// <summary>
        /// Works like LogEvent, with the skip flag appended as a fifth string argument.
        /// </summary>
        private void LogFinishedEvent(
            Func<string, string, string, string, string, EventStreamEvent> streamEventFunc,
            StoryCutSceneModel cutSceneModel,
            bool isWasSkipped)
        {
            _analytics.LogEvent
            (
                _analytics
                    .CreateEventBuilder
                    (
                        streamEventFunc.Invoke
                        (
                            cutSceneModel.StepId,
                            cutSceneModel.MachineId.ToString(),
                            "machine",
                            cutSceneModel.RunId.ToString(),
                            isWasSkipped.ToString()
                        )
                    )
                    .Build()
            );
        }
    }
}
