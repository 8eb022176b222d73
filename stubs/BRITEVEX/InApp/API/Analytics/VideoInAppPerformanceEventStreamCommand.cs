// Stand-in for the in-app API's video performance report (BRITEVEX.InApp.API.Analytics.VideoInAppPerformanceEventStreamCommand):
// sends the event of a message's video starting to play, in the funnel given (no video is decoded here, so it carries
// the message and the funnel only).
using System.Collections.Generic;
using System.Threading;
using BRITEVEX.Analytics;
using BRITEVEX.InApp.API.Model;
using EventStreaming;

namespace BRITEVEX.InApp.API.Analytics
{
    public class VideoInAppPerformanceEventStreamCommand : IVideoInAppPerformanceEventStreamCommand
    {
        private readonly SlotomaniaAnalytics _analytics;

        public VideoInAppPerformanceEventStreamCommand(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void Execute(UserMessageModel message, int funnel, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;
            _analytics.LogEvent(new EventStreamEvent("VideoInappPerformance")
            {
                Fields = new[]
                {
                    new KeyValuePair<string, string>("inapp_id", message?.Id.ToString()),
                    new KeyValuePair<string, string>("funnel", funnel.ToString()),
                },
            });
        }
    }
}
