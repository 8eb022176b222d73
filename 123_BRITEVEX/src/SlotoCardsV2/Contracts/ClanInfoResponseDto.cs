/*
 * Reads a clan id, its logo addresses and its member list from a dictionary, handing the nested
 * logo and member entries to their own DTOs.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ClanInfoResponseDto : IFastDeserializable
    {
        public string ClanId;
        public ClanLogoInfoDto ClanInfoLogo;
        public ClanMemberDto[] ClanMembers;

        /// <summary>
        /// Members must arrive as an IDictionary&lt;string, object&gt; array. Each entry becomes a
        /// new ClanMemberDto at the same index, and a missing key or a wrong type throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string)data["ClanId"];
            ClanInfoLogo = new ClanLogoInfoDto();
            ClanInfoLogo.Deserialize((IDictionary<string , object>)data["ClanInfoLogo"]);
            var members = (IDictionary<string, object>[])data["ClanMembers"];
            ClanMembers = new ClanMemberDto[members.Length];
            for (var i = 0; i < members.Length; i++)
            {
                var member = new ClanMemberDto();
                member.Deserialize(members[i]);
                ClanMembers[i] = member;
            }
        }
    }
}
