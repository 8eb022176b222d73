using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect.Exceptions;
using SF.Common.Logging;

namespace BRITEVEX.Mobile.Authentication.Adapter.Facebook.Flow
{
    /// <summary>
    /// The rest of 068's Facebook adapter: links the device's guest account to the signed-in Facebook account, as
    /// the Apple sign-in adapter does.
    /// </summary>
    public partial class ConnectWithStandaloneAfterAuthentication
    {
        private async Task ConnectOrForceLinkFacebookUser(CancellationToken token)
        {
            try
            {
                await _standaloneConnectFlow.Connect(token);
            }
            catch (Exception e)
            {
                Log.Debug(LogCategory.Account, $"Exception on standalone connect: {e}", e);

                // Only a guest account already linked to another account is force-linked; any other failure is
                // rethrown to the caller.
                if (!(e is ConnectedToAnotherAccountException))
                {
                    throw;
                }

                await _standaloneForceConnectFlow.Connect(token);
            }
        }
    }
}
