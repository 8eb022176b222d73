namespace BRITEVEX.PersonalJackpots.API.Events
{
    /// <summary>
    /// One prize pool's new amount, by its id (a jackpot's prizePoolType).
    /// </summary>
    public class PersonalJackpotsPrizePoolDto
    {
        public string id;
        public PersonalJackpotsType amount;
    }
}
