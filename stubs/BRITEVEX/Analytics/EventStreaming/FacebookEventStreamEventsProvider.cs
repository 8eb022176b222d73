// Stand-in for BRITEVEX.Analytics.EventStreaming.FacebookEventStreamEventsProvider (maker's framework, not in the tree):
// 133's FacebookModule registers it as IEventStreamSocialEventsProvider; no caller in the program uses a member of it.
namespace BRITEVEX.Analytics.EventStreaming
{
    public partial class FacebookEventStreamEventsProvider : IEventStreamSocialEventsProvider
    {
    }
}
