namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using SF.Common.Dto;

    /// <summary>
    /// Per-item info; groupId 0 items become cards and groupId 1 items become wheel sectors.
    /// </summary>
    public class MacauBonusItemInfoDto : IDto
    {
        public bool active;
        public int feature;
        public bool selected;
        public int groupId;
        public int multiplier;
    }
}
