using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary> Dto to request mascot status
    /// <para/> A single source of truth GetMascotStatusRequestDto для that EventBus request. </summary>
    public class GetMascotStatusRequestDto : IFastDeserializable
    {
        public string ClanId;
        public string CacheToken;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            // Both keys must be present, or the dictionary lookup throws KeyNotFoundException.
            ClanId = (string) data["ClanId"];
            CacheToken = (string) data["CacheToken"];
        }
    }
}
