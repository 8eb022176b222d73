/*
 * Makes sure the remote assets for a tag are available. It returns at once when they already are;
 * otherwise it requests them and waits. Any failure is logged and reported as false.
 */
#region using directives

using System.Threading;
using System.Threading.Tasks;
using SF.Common.UnityServices.Utils;
using SM.RemoteResources.Assets;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

#endregion

namespace BRITEVEX.SilverLion.Command
{
    public class SilverLionLoadAssetsCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionLoadAssetsCommand));

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        public SilverLionLoadAssetsCommand(IRemoteAssetsHandler remoteAssetsHandler)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        /// <summary>
        /// The timeout defaults to 30 and is passed straight to RequestAndWait along with the stop
        /// token. A false result from the availability check and the wait together ends in the
        /// error log.
        /// </summary>
        public async Task<bool> Execute(string tag, CancellationToken stopToken, int timeout = 30)
        {
            var isAssetsLoaded = _remoteAssetsHandler.IsAssetsAvailable(tag);
            if (!isAssetsLoaded)
            {
                isAssetsLoaded = await _remoteAssetsHandler.RequestAndWait(tag, stopToken, timeout);
            }

            if (!isAssetsLoaded)
            {
                Log.Error($"Assets for tag {tag} weren't loaded");
            }

            return isAssetsLoaded;
        }
    }
}
