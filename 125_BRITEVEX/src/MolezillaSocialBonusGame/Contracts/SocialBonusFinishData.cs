/*
 * Carries the identifier of a finished social bonus and turns it into a one-entry dictionary keyed
 * by the field's name, for use as event data.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MolezillaSocialBonusGame.Contracts
{
    public class SocialBonusFinishData : IFastSerializable
    {
        public string SocialBonusId;
        
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(SocialBonusId), SocialBonusId}
            };
        }
    }
}
