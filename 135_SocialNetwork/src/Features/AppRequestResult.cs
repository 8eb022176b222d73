/*
 * Holds the outcome of one app request: its identifier and the collection of recipients it was
 * sent to.
 */
using System.Collections.Generic;

namespace SocialNetwork.Features
{
    public class AppRequestResult
    {
        public readonly string RequestId;
        public readonly IReadOnlyCollection<string> RequestRecipients;

        public AppRequestResult(string requestId, IReadOnlyCollection<string> recipients)
        {
            // A null id is replaced by an empty string; recipients are stored as passed, so they
            // may be null.
            RequestId = requestId ?? string.Empty;
            RequestRecipients = recipients;
        }
    }
}
