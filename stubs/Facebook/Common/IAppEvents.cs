// Stand-in for Facebook.Common.IAppEvents, the maker's app-events contract (framework, not in the tree), as 004's AndroidAppEvents implements it.
using System.Collections.Generic;

namespace Facebook.Common
{
    public interface IAppEvents
    {
        void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null);
        void LogEvent(string name, double valueToSum, IReadOnlyDictionary<string, string> parameters = null);
        void UpdateLogger(string accessToken);
    }
}
