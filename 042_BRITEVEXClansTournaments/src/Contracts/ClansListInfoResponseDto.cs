/*
 * Reads short info for several clans from a dictionary that holds an array of raw clan
 * dictionaries under ClansList.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClansListInfoResponseDto : IFastDeserializable
    {
        public ClanSimpleInfoDto[] ClansList;

        public void Deserialize(IDictionary<string, object> data)
        {
            IDictionary<string, object>[] clansInfoRaw = (IDictionary<string, object>[]) data[nameof(ClansList)];
            
            // One ClanSimpleInfoDto per raw entry, in the same order. An empty array gives an
            // empty list.
            ClansList = new ClanSimpleInfoDto[clansInfoRaw.Length];
            for (int i = 0; i < clansInfoRaw.Length; i++)
            {
                var clanSimpleInfo = new ClanSimpleInfoDto();
                clanSimpleInfo.Deserialize(clansInfoRaw[i]);
                ClansList[i] = clanSimpleInfo;
            }
        }
    }
}
