namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>A round's prize: the base prize and the bonus for time left.</summary>
    public class HiddenObjectRoundResultDto
    {
        public double timeBonus;
        public double miniGameBasePrize;
    }
}
