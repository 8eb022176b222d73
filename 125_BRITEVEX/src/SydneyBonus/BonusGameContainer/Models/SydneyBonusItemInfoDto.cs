/*
 * Item info payload; only selected is read, by SydneyBonusItem.
 */
using SF.Common.Dto;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
    public class SydneyBonusItemInfoDto : IDto
    {
        public int feature;
        public bool selected;
        public int groupId;
    }
}
