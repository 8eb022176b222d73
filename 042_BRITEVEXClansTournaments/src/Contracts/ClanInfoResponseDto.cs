/*
 * Reads a clan info response from a dictionary: the clan id, a nested logo dictionary and an array
 * of member dictionaries, each parsed into its own DTO.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanInfoResponseDto : IFastDeserializable
    {
        public string ClanId;
        public ClanLogoInfoDto ClanInfoLogo;
        public ClanMemberDto[] ClanMembers;

        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string) data[nameof(ClanId)];

            ClanInfoLogo = new ClanLogoInfoDto();
            ClanInfoLogo.Deserialize((IDictionary<string, object>) data[nameof(ClanInfoLogo)]);

            // The value must be an array of dictionaries for this cast to succeed, and a missing
            // key makes the indexer throw.
            IDictionary<string, object>[] clanMembersRaw = (IDictionary<string, object>[]) data[nameof(ClanMembers)];

            // One ClanMemberDto per raw dictionary, in the same order. An empty raw array gives an
            // empty member list.
            ClanMembers = new ClanMemberDto[clanMembersRaw.Length];
            for (int i = 0; i < clanMembersRaw.Length; i++)
            {
                var clanMemberDto = new ClanMemberDto();
                clanMemberDto.Deserialize(clanMembersRaw[i]);
                ClanMembers[i] = clanMemberDto;
            }
        }
    }
}
