/*
 * Tracks whether a map item is active through a cancellation token source that each activation
 * replaces. Activate cancels the previous source and creates a new one, and Deactivate cancels the
 * current source. A single lock guards all access, so the properties and both methods can be
 * called from different threads.
 */
using System.Threading;

namespace BRITEVEX.LevelMap.MapPopup.Helper
{
    public class LevelMapItemLifetime
    {
        public LevelMapItemLifetime()
        {
            _tokenLockObject = new object();
        }

        public CancellationToken LifetimeToken
        {
            get
            {
                lock (_tokenLockObject)
                {
                    // Before the first Activate there is no source, so an already cancelled token
                    // is returned and work started with it stops at once.
                    return _lifetimeToken?.Token ?? new CancellationToken(true);
                }
            }
        }

        public bool IsActivated
        {
            get
            {
                lock (_tokenLockObject)
                {
                    // A missing source makes the null-conditional result null, and comparing with
                    // false then reports it as not activated.
                    return _lifetimeToken?.IsCancellationRequested == false;
                }
            }
        }

        public void Activate()
        {
            lock (_tokenLockObject)
            {
                _lifetimeToken?.Cancel();
                _lifetimeToken = new CancellationTokenSource();
            }
        }

        public void Deactivate()
        {
            lock (_tokenLockObject)
            {
                // The source is cancelled but kept, so LifetimeToken returns its cancelled token
                // until the next Activate.
                _lifetimeToken?.Cancel();
            }
        }

        private CancellationTokenSource _lifetimeToken;
        private readonly object         _tokenLockObject;
    }
}
