/*
 * Serializes a list of clans as an array holding one ClanSimpleInfoDto dictionary per entry, in
 * list order; a null ClansList throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using System.Linq;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClansListInfoResponseDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ClansList", ClansList.Select(clanSimpleInfoDto => clanSimpleInfoDto.Serialize()).ToArray()},
            };
        }
        
        public ClanSimpleInfoDto[] ClansList;
    }
}
