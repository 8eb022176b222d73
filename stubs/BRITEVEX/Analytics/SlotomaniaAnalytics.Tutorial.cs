// Stand-in for the framework's game analytics, the album tutorial's intro video (BRITEVEX.Analytics.SlotomaniaAnalytics):
// its start and close logged as events.
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.Analytics
{
    public partial class SlotomaniaAnalytics
    {
        public virtual void TrackStartIntroVideo() => LogEvent(ES.Event("COLLECTIBLES_INTRO_VIDEO_STARTED"));

        public virtual void TrackCloseIntroVideo() => LogEvent(ES.Event("COLLECTIBLES_INTRO_VIDEO_CLOSED"));
    }
}
