// Stand-in for the framework's social-network event provider contract
// (BRITEVEX.Analytics.EventStreaming.IEventStreamSocialEventsProvider): 133's FacebookModule registers
// FacebookEventStreamEventsProvider as it; no caller in the build uses a member of it.
namespace BRITEVEX.Analytics.EventStreaming
{
    public partial interface IEventStreamSocialEventsProvider
    {
    }
}
