using EventBus.Events.Data;

namespace BRITEVEX.GrizzlyKingMap.Contracts
{
    public class ProgressStatusDto : IFastDeserializable
    {
        public string ProgressKey;

        public bool ProgressStatus;
        // implementations of interface
        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
        {
            // Both keys must be present with exactly these types; a missing key throws
            // KeyNotFoundException and a wrong type throws InvalidCastException.
            ProgressKey = (string)data["ProgressKey"];
            ProgressStatus = (bool)data["ProgressStatus"];
        }
    }
}
