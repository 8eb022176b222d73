/*
 * Carries a single active flag under the key "IsActive".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftStateDto : IFastSerializable
    {
        public bool IsActive;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "IsActive", IsActive },
            };
        }
    }
}
