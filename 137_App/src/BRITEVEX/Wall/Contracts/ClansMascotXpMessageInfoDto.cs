// What the wall tells on "BRITEVEX.Wall"/"ClansMascotXpMessageInfo" of a clan challenge progression post: the post's
// title, the clan and the points gained (read by the clan mascot's ClansMascotXpMessageInfo).
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Wall.Contracts
{
    public class ClansMascotXpMessageInfoDto : IFastSerializable
    {
        public string Title;
        public string ClanId;
        public long Amount;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Title", Title },
                { "ClanId", ClanId },
                { "Amount", Amount }
            };
        }
    }
}
