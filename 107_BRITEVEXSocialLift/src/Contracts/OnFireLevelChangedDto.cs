/*
 * Outgoing payload for an on-fire level change, written by Serialize as a dictionary keyed by
 * UserId and Level.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class OnFireLevelChangedDto : IFastSerializable
    {
        public string UserId;
        public int Level;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(UserId), UserId},
                {nameof(Level), Level}
            };
        }
    }
}
