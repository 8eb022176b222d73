/*
 * Short clan description read from a dictionary. The id and name are read as strings, and a nested
 * logo dictionary is handed to a new ClanSimpleInfoLogoDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanSimpleInfoDto : IFastDeserializable
    {
        public string ClanId;
        public string ClanName;
        public ClanSimpleInfoLogoDto ClanInfoLogo;


        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string) data[nameof(ClanId)];
            ClanName = (string) data[nameof(ClanName)];

            ClanInfoLogo = new ClanSimpleInfoLogoDto();
            ClanInfoLogo.Deserialize((IDictionary<string, object>) data[nameof(ClanInfoLogo)]);
        }
    }
}
