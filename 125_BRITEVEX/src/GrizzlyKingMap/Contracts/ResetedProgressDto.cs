using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.GrizzlyKingMap.Contracts
{
    public class ResetedProgressDto : IFastSerializable
    {
        public string ProgressKey;

        // implementations of interface
        public System.Collections.Generic.IDictionary<string, object> Serialize()
        {
            // The key name must match what ProgressStatusDto reads back as "ProgressKey".
            return new Dictionary<string, object> {
                            { "ProgressKey", ProgressKey } };
        }
    }
}
