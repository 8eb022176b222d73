/*
 * Reads one clan member's id, name and avatar strings from a dictionary. A missing key throws, and
 * a null value stays null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ClanMemberDto : IFastDeserializable
    {
        public string UserId;
        public string UserName;
        public string UserAvatar;

        public void Deserialize(IDictionary<string, object> data)
        {
            UserId = (string)data["UserId"];
            UserName = (string)data["UserName"];
            UserAvatar = (string)data["UserAvatar"];
        }
    }
}
