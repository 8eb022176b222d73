/*
 * Command whose Execute only calls SendButtonsClicksEvent on the injected IWOSCollectedAnalytics,
 * so callers can trigger that send without holding the analytics object.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics.Command
{
    internal class WOSSendCollectedAnalyticsCommand : IWOSSendCollectedAnalyticsCommand
    {
        private readonly IWOSCollectedAnalytics _analytics;

        public WOSSendCollectedAnalyticsCommand(IWOSCollectedAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void Execute()
        {
            _analytics.SendButtonsClicksEvent();
        }
    }
}
