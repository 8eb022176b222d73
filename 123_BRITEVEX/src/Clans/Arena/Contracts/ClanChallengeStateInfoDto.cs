/*
 * Reads a notification title and subtitle from an event payload; a missing key throws, while a
 * null value passes through the string cast.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanChallengeStateInfoDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            NotificationTitle = (string)data["NotificationTitle"];
            NotificationSubTitle = (string)data["NotificationSubTitle"];
        }

        public string NotificationTitle;
        public string NotificationSubTitle;
    }
}
