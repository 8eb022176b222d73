/*
 * Carries the room's users, serializing each user into a nested dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftRoomStateDto : IFastSerializable
    {
        public SocialLiftUserDto[] users;
        public IDictionary<string, object> Serialize()
        {
            // users must not be null, because Select throws on a null source.
            return new Dictionary<string, object>
            {
                { "users", users.Select(f => f.Serialize()).ToArray() },
            };
        }
    }
}
