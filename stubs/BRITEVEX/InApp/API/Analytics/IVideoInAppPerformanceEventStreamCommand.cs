// Stand-in for the in-app API's video performance report (BRITEVEX.InApp.API.Analytics.IVideoInAppPerformanceEventStreamCommand):
// how a message's video loaded, in the funnel given; VideoInAppPerformanceEventStreamCommand sends it.
using System.Threading;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Analytics
{
    public interface IVideoInAppPerformanceEventStreamCommand
    {
        void Execute(UserMessageModel message, int funnel, CancellationToken token);
    }
}
