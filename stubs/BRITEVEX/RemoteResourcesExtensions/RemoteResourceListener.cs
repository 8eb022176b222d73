// Stand-in for the framework's remote-resource download listener (BRITEVEX.RemoteResourcesExtensions): the remote
// resource loader reports each finished download here (endpoint, status, exception message, time in ms), and
// DownloadFinished tells the subscribers (083's ResponseTimeLogger).
using System;

namespace BRITEVEX.RemoteResourcesExtensions
{
    public class RemoteResourceListener
    {
        public event Action<string, string, string, long> DownloadFinished;

        public void OnDownloadFinished(string endpoint, string status, string exception, long timeMs)
        {
            DownloadFinished?.Invoke(endpoint, status, exception, timeMs);
        }
    }
}
