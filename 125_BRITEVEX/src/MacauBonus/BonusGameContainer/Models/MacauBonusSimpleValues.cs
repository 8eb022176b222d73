namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using SF.Common.Dto;

    /// <summary>
    /// Carries the win multiplier that the start model uses as its initial multiplier.
    /// </summary>
    public class MacauBonusSimpleValues : IDto
    {
        public int winMultiplier;
    }
}
