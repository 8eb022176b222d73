/*
 * Payload announcing that a social bonus was won. The controller reads only BonusType from it and
 * marks that type as in progress.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialBonusWonDto : IFastDeserializable
    {
        public string UserId;
        public string UserName;
        public string[] UserInSlotIds;
        public int Waiting;

        public string BonusType;

        public void Deserialize(IDictionary<string, object> data)
        {
            UserId = (string)data["UserId"];
            UserName = (string)data["UserName"];
            Waiting = (int)data["Waiting"];
            BonusType = (string) data["BonusType"];
            // The cast needs an actual string array, not an object array that happens to hold
            // strings.
            UserInSlotIds = (string[])data["UserInSlotIds"];
        }
    }
}
