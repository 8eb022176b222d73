/*
 * Describes one room user: where they are placed, their id and image, their character type,
 * whether they are the current user, and their fire level.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftUserDto : IFastSerializable
    {
        public string positionType;
        public int positionId;

        public string userId;
        public string image;
        public int characterType;
        public bool isCurrentUser;
        public int onFireLevel;

        public IDictionary<string, object> Serialize()
        {
            // Keys keep the lower-case field names, unlike the PascalCase keys used by several
            // other payloads.
            return new Dictionary<string, object>
            {
                { "positionType", positionType },
                { "positionId", positionId },

                { "userId", userId },
                { "image", image },
                { "characterType", characterType },
                { "isCurrentUser", isCurrentUser },
                { "onFireLevel", onFireLevel }
            };
        }
    }
}
