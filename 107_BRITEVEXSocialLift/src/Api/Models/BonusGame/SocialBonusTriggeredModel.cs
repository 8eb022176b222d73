/*
 * Describes a triggered social bonus: who triggered it, the user ids listed in the slot, a waiting
 * value and the bonus type.
 */
using System;

namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusTriggeredModel
    {
        public string UserId;
        public string UserName;
        public string[] UserInSlotIds;
        public int Waiting;
        public string BonusType;

        public SocialBonusTriggeredModel(string userId, string userName, string[] userInSlotIds, int waiting, string bonusType)
        {
            UserId = userId;
            UserName = userName;
            UserInSlotIds = userInSlotIds;
            Waiting = waiting;
            BonusType = bonusType;
        }
        
        public bool IsEmpty { get { return this == Empty; } }
        /// <summary>
        /// Empty has Waiting -1 and an empty id array, but IsEmpty recognises it only by reference,
        /// not by those values.
        /// </summary>
        public static SocialBonusTriggeredModel Empty = new SocialBonusTriggeredModel(string.Empty, string.Empty, Array.Empty<string>(), -1, string.Empty);

    }
}
