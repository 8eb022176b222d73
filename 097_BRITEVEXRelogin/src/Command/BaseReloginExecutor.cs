/*
 * Gives subclasses a shared silent-relogin flow: they supply PerformRelogin, and Execute wraps it.
 * Execute first checks the skip flag, then sets an in-progress flag on the shared settings. On
 * success it records a timestamp and hands the new session id and token to the notifier.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Relogin.API;
using BRITEVEX.Relogin.API.Settings;
using XLog;

namespace BRITEVEX.Relogin.Command
{
    public abstract class BaseReloginExecutor : IReloginExecutor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BaseReloginExecutor");

        protected readonly ReloginExecutorSettings Settings;

        private readonly ReloginNotifier _notifier;

        /// <summary>
        /// Stays DateTime.MinValue until the first successful relogin, and is stored in local time.
        /// </summary>
        public DateTime LastSuccessfulReloginTime { get; private set; } = DateTime.MinValue;

        protected BaseReloginExecutor(
            ReloginExecutorSettings settings,
            ReloginNotifier notifier)
        {
            Settings = settings;
            _notifier = notifier;
        }

        public async Task Execute(string source)
        {
            if (Settings.IsSilentReloginSkipped)
            {
                Log.Info($"Silent relogin is skipped, source = {source}");
                return;
            }
        
            Log.Info($"Silent relogin is in progress, source = {source}");

            Settings.IsSilentReloginInProgress = true;
            
            SessionData sessionData;
            // The finally clears the in-progress flag even when PerformRelogin throws. The
            // exception then propagates, so the timestamp and notification below run only on
            // success.
            try
            {
                sessionData = await PerformRelogin(source);
            }
            finally 
            {
                Settings.IsSilentReloginInProgress = false;
            }

            // The time is recorded before the notifier is awaited, so it stays set even if
            // notification fails.
            LastSuccessfulReloginTime = DateTime.Now;
            await _notifier.NotifyReLoggedIn(sessionData.Id, sessionData.Token);
            
            Log.Info($"Successfully re-logged in with new session ID = {sessionData.Id}");
        }

        protected abstract Task<SessionData> PerformRelogin(string source);

        /// <summary>
        /// A small value type that carries the id and token from PerformRelogin back to Execute.
        /// </summary>
        protected struct SessionData
        {
            public readonly string Id;
            public readonly string Token;

            public SessionData(string id, string token)
            {
                Id = id;
                Token = token;
            }
        }
    }
}
