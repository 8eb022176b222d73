/*
 * Carries the id of a finished social bonus and exposes it as a key-value dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.Contracts
{
    public class SocialBonusFinishData : IFastSerializable
    {
        public string SocialBonusId;
        
        /// <summary>
        /// Builds a new dictionary on each call with the single key "SocialBonusId", whose value is
        /// the field as it stands, null included.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"SocialBonusId", SocialBonusId}
            };
        }
    }
}
