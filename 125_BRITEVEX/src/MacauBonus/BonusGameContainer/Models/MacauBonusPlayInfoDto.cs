namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using SF.Common.Dto;

    /// <summary>
    /// Round info holding picks left, the game round and simple values.
    /// </summary>
    public class MacauBonusPlayInfoDto : IDto
    {
        public int picksLeft;
        public int gameRound;
        public MacauBonusSimpleValues simpleValues;
    }
}
