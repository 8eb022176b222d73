// What the wall tells on "BRITEVEX.Wall"/"ClanChallengeStateInfo" of a clan challenge post: the notification's title
// and subtitle (read by the clans feature's ClanChallengeStateInfoDto).
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Wall.Contracts
{
    public class ClanChallengeStateInfoDto : IFastSerializable
    {
        public string NotificationTitle;
        public string NotificationSubTitle;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "NotificationTitle", NotificationTitle },
                { "NotificationSubTitle", NotificationSubTitle }
            };
        }
    }
}
