/*
 * Carries a single user id under the key "userId".
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SpecialSignalData : IFastSerializable
    {
        public string userId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "userId", userId }
            };
        }
    }
}
