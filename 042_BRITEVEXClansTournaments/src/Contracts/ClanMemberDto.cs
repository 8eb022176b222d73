/*
 * One clan member read from a dictionary: user id, name and avatar. Each is taken by its field
 * name as key and cast to string.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanMemberDto : IFastDeserializable
    {
        public string UserId;
        public string UserName;
        public string UserAvatar;

        public void Deserialize(IDictionary<string, object> data)
        {
            UserId = (string) data[nameof(UserId)];
            UserName = (string) data[nameof(UserName)];
            UserAvatar = (string) data[nameof(UserAvatar)];
        }
    }
}
