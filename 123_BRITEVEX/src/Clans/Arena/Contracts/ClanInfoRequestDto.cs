/*
 * Reads a request whose only content is a nested logo size, deserialized into a fresh
 * ClanLogoSizeDto from the "ClanLogoSize" sub-dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanInfoRequestDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanLogoSize = new ClanLogoSizeDto();
            ClanLogoSize.Deserialize((IDictionary<string, object>)data["ClanLogoSize"]);
        }

        public ClanLogoSizeDto ClanLogoSize;
    }
}
