/*
 * Finish payload holding only the bonus id. A missing "SocialBonusId" key throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialBonusFinishData : IFastDeserializable
    {
        public string SocialBonusId;

        public void Deserialize(IDictionary<string, object> data)
        {
            SocialBonusId = (string) data["SocialBonusId"];
        }
    }
}
