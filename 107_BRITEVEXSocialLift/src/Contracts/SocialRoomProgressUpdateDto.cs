/*
 * Reports a user's progress update with the size, current progress and difference as plain
 * integers.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialRoomProgressUpdateDto : IFastSerializable
    {
        public string UserId;
        public string UserName;
        public int Size;
        public int CurrentProgress;
        /// <summary>
        /// Diff is stored as given. Nothing here derives it from CurrentProgress or checks it
        /// against Size.
        /// </summary>
        public int Diff;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "UserId", UserId },
                { "UserName", UserName },
                { "Size", Size },
                { "CurrentProgress", CurrentProgress },
                { "Diff", Diff },
            };
        }
    }
}
