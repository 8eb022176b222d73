/*
 * Outgoing event payload with two text fields, flattened by Serialize into a dictionary keyed by
 * the field names.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class BigMegaWinOccurredDto : IFastSerializable
    {
        public string UserId;

        public string WinType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(UserId), UserId},
                {nameof(WinType), WinType}
            };
        }
    }
}
