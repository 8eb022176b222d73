// Stand-in for the framework's platform event streaming contract (BRITEVEX.Analytics.IPlatformEventStreaming): the
// analytics events only the platform knows (on Google Play, the limit-ad-tracking choice and the install's click id).
using System.Threading.Tasks;

namespace BRITEVEX.Analytics
{
    public interface IPlatformEventStreaming
    {
        Task SendLimitAdTracking();
    }
}
