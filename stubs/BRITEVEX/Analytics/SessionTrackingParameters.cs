// Stand-in for the framework's session tracking parameters (BRITEVEX.Analytics.SessionTrackingParameters): the
// tracking values of the current session (e.g. a campaign's utm_* values) that installation tracking sends along.
using System.Collections.Generic;

namespace BRITEVEX.Analytics
{
    public partial class SessionTrackingParameters
    {
        public IDictionary<string, string> Parameters { get; } = new Dictionary<string, string>();
    }
}
