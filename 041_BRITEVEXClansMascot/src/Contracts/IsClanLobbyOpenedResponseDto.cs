using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary> Dto to respond IsClanLobbyOpened
    /// <para/> A single source of truth IsClanLobbyOpenedResponseDto для that EventBus request. </summary>
    public class IsClanLobbyOpenedResponseDto : IFastDeserializable
    {
        public bool IsOpened;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            // A missing key, a null or a non-bool value makes this line throw.
            IsOpened = (bool) data["IsOpened"];
        }
    }
}
