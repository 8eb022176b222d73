/*
 * Plain data carriers: one holds an event-stream record with an action, bonus type, bonus id and
 * sound flag; the other holds a reward id, a type and a machine id.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    using System;
    using SF.Common.Dto;
    using BRITEVEX.Bonuses.API.Models;

    public class SocialBonusEventStreamData
    {
        public string action;
        public string bonusType;
        public string bonusId;
        public bool isSoundEnabled;
    }
    public class SocialBonusType : IDto
    {
        public BonusTypeId RewardId;
        public string Type = string.Empty;
        public int MachineId = -1;
    }
}
