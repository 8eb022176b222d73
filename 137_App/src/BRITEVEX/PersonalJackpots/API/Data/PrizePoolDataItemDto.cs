namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// One named prize pool of a multi-pool jackpot formula.
    /// </summary>
    public class PrizePoolDataItemDto
    {
        public string prizePoolType;
        public PersonalJackpotsType value;
    }
}
