namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// One jackpot: its type, its prize-pool formula and the values it shows (previous for the count-up).
    /// </summary>
    public class PersonalJackpotItemDto
    {
        public string type;
        public PrizePoolItemDto prizePool;
        public PersonalJackpotsType currentJackpotValue;
        public PersonalJackpotsType previousJackpotValue;
    }
}
