/*
 * Routes three cut-scene analytics calls to the event bus. Each override builds one contract
 * object from the cut-scene model and the call's arguments, then publishes it on the same
 * "BRITEVEX.Stories" topic under its own event name. The analytics instance is only handed to the
 * base constructor, and none of the three overrides calls the base method.
 */
using EventBus;
using EventBus.Serializable;
using BRITEVEX.Analytics;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Model.CutScene;

namespace BRITEVEX.Stories.Analytics
{
    /// <summary>
    /// Sends cut-scene analytics as events on the "BRITEVEX.Stories" channel instead of through the base
    /// analytics.
    /// </summary>
    public class SlotoMysteryEventStreamLogger : SlotoStoriesEventStreamLogger
    {
        /// <summary>
        /// Set once in the constructor; each override publishes through it and uses no return
        /// value.
        /// </summary>
        private readonly IEventBusPublisher _publisher;

        public SlotoMysteryEventStreamLogger(
            ISlotomaniaAnalytics analytics,
            IEventBusPublisher publisher)
            : base(analytics)
        {
            _publisher = publisher;
        }

        public override void LogCutSceneLoadingTime(
            StoryCutSceneModel cutSceneModel,
            CutSceneType type,
            int time)
        {
            // Type is the enum name upper-cased with the invariant culture, so a member named,
            // say, Intro is sent as "INTRO" whatever the device locale is. GroupType is the fixed
            // string "machine" in all three events.
            _publisher.SerializeAndPublish(
                topic: "BRITEVEX.Stories",
                eventName: "StoriesCutSceneLoaded",
                new StoriesCutSceneLoaded
                {
                    Time = time,
                    Type = type.ToString().ToUpperInvariant(),
                    ChapterIndex = cutSceneModel.ChapterIndex,
                    GroupType = "machine",
                    MachineId = cutSceneModel.MachineId,
                    StepId = cutSceneModel.StepId
                });
        }
        
        public override void LogCutSceneChoice(
            StoryCutSceneModel cutSceneModel,
            int selectedChoice,
            int totalChoices)
        {
            // The chosen index and the number of offered choices are passed through unchanged;
            // nothing here checks SelectedChoice against TotalChoices.
            _publisher.SerializeAndPublish(
                topic: "BRITEVEX.Stories",
                eventName: "StoriesCutSceneSelection",
                new StoriesCutSceneSelection
                {
                    SelectedChoice = selectedChoice,
                    TotalChoices = totalChoices,
                    ChapterIndex = cutSceneModel.ChapterIndex,
                    GroupType = "machine",
                    MachineId = cutSceneModel.MachineId,
                    StepId = cutSceneModel.StepId
                });
        }
        
        public override void LogTimeSpentOnCutScene(
            StoryCutSceneModel cutSceneModel,
            CutSceneType type,
            int time)
        {
            // Uses the same fields as the loading event, but time here is the viewing duration in
            // whatever units the caller supplies.
            _publisher.SerializeAndPublish(
                topic: "BRITEVEX.Stories",
                eventName: "StoriesCutSceneViewing",
                new StoriesCutSceneViewing
                {
                    Time = time,
                    Type = type.ToString().ToUpperInvariant(),
                    ChapterIndex = cutSceneModel.ChapterIndex,
                    GroupType = "machine",
                    MachineId = cutSceneModel.MachineId,
                    StepId = cutSceneModel.StepId
                });
        }
    }
}
