// Stand-in for BRITEVEX.Social.Facebook.Permissions.Events' permission-events provider (maker's framework, not in the tree):
// registered by 133's FacebookModule; no caller in the program uses a member of it.
namespace BRITEVEX.Social.Facebook.Permissions.Events
{
    public interface IEventStreamPermissionEventsProvider
    {
    }

    public class FacebookEventStreamPermissionEventsProvider : IEventStreamPermissionEventsProvider
    {
    }
}
