// The program's own news feed image storage: the urls of the message images loaded to the device while the app runs
// (by NewsFeedRunBackgroundImagesLoadingCommand); a wait for an image ends when its load ends (true when stored), at
// once for an image stored or not being loaded.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.API.Contracts;

namespace BRITEVEX.NewsFeed.API
{
    public class NewsFeedImagesStorageMonitor : INewsFeedImagesStorageMonitor
    {
        private readonly object _lock = new object();
        private readonly HashSet<string> _stored = new HashSet<string>();
        private readonly Dictionary<string, TaskCompletionSource<bool>> _loads = new Dictionary<string, TaskCompletionSource<bool>>();

        public event Action<string> ImageStored = url => { };

        public bool Contains(string url)
        {
            lock (_lock)
                return url != null && _stored.Contains(url);
        }

        public async Task<bool> WaitImageInStorage(string url, CancellationToken stopToken)
        {
            TaskCompletionSource<bool> load;
            lock (_lock)
            {
                if (url == null || _stored.Contains(url))
                    return url != null;
                if (!_loads.TryGetValue(url, out load))
                    return false;
            }
            var cancelled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (stopToken.Register(() => cancelled.TrySetCanceled(stopToken)))
                return await await Task.WhenAny(load.Task, cancelled.Task).ConfigureAwait(false);
        }

        /// <summary>Marks the url as being loaded; false when it is stored or already being loaded.</summary>
        internal bool LoadStarted(string url)
        {
            lock (_lock)
            {
                if (_stored.Contains(url) || _loads.ContainsKey(url))
                    return false;
                _loads[url] = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                return true;
            }
        }

        /// <summary>Ends the url's load: stored, or free to be loaded again.</summary>
        internal void LoadEnded(string url, bool stored)
        {
            TaskCompletionSource<bool> load;
            lock (_lock)
            {
                if (!_loads.TryGetValue(url, out load))
                    return;
                _loads.Remove(url);
                if (stored)
                    _stored.Add(url);
            }
            load.TrySetResult(stored);
            if (stored)
                ImageStored(url);
        }
    }
}
