/*
 * Declares an asynchronous call that sends a titled app request to recipients given by invite
 * tokens, with optional data, returning an AppRequestResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    public interface IAppRequestFeature
    {
        Task<AppRequestResult> SendAppRequest(
            string title,
            string message,
            IEnumerable<string> inviteTokens,
            string data = null);
    }
}
