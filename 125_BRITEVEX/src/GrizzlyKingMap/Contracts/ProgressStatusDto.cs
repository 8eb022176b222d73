/*
 * Carries a progress key and its true or false status over the event bus, converted to and from a
 * dictionary keyed by field name.
 */
using EventBus.Events.Data;

namespace BRITEVEX.GrizzlyKingMap.Contracts
{
    public class ProgressStatusDto : IFastDeserializable, IFastSerializable
    {
        public string ProgressKey;

        public bool ProgressStatus;
        // implementations of interface
        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
        {
            // Both keys must be present with the matching types; a missing key or wrong type
            // throws rather than leaving a default value.
            ProgressKey = (string)data["ProgressKey"];
            ProgressStatus = (bool)data["ProgressStatus"];
        }

        // The machine's map component answers with it, under the keys read above.
        public System.Collections.Generic.IDictionary<string, object> Serialize()
        {
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { "ProgressKey", ProgressKey },
                { "ProgressStatus", ProgressStatus }
            };
        }
    }
}
