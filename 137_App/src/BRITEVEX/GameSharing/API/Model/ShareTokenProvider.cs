// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ShareTokenProvider is used here but not held by this program.
// The share tokens a server answer carries: the token of an event (a sharing of that event proves it with the token);
// null when the answer has none for it.
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.GameSharing.API.Model
{
    public class ShareTokenProvider
    {
        private readonly NreShareToken[] _sharedTokens;

        public ShareTokenProvider(NreShareToken[] sharedTokens)
        {
            _sharedTokens = sharedTokens ?? new NreShareToken[0];
        }

        public string GetShareTokenForEvent(SharingEvent @event) =>
            _sharedTokens.FirstOrDefault(token => token != null && token.eventName == @event)?.evidenceToken;
    }
}
