/*
 * Immutable data for one step notification: the trigger text, the icon URL and the step count
 * already formatted as text.
 */
namespace BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data
{
    public class XHuntNotificationViewData
    {
        public XHuntNotificationViewData(string triggerName, string huntIconUrl, string deltaSteps)
        {
            TriggerName = triggerName;
            HuntIconUrl = huntIconUrl;
            DeltaSteps = deltaSteps;
        }

        public string TriggerName { get; }
        public string HuntIconUrl { get; }
        /// <summary>
        /// Holds the already formatted count; it is empty when the step delta was not positive.
        /// </summary>
        public string DeltaSteps { get; }
    }
}
