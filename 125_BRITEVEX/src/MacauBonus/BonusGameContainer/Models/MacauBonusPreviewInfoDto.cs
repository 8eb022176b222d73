namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using SF.Common.Dto;

    /// <summary>
    /// Preview info read by the start model, which uses seed as the bet.
    /// </summary>
    public class MacauBonusPreviewInfoDto : IDto
    {
        public int roundId;
        public int picksLeft;
        public int gameRound;
        public double seed;
        public MacauBonusSimpleValues simpleValues;
    }
}
