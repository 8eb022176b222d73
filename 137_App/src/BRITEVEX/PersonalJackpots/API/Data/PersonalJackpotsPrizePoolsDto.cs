using BRITEVEX.PersonalJackpots.API.Events;

namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// A pushed update ("chips.collecting.update.{group}") of a group's prize pools.
    /// </summary>
    public class PersonalJackpotsPrizePoolsDto
    {
        public string groupId;
        public PersonalJackpotsPrizePoolDto[] prizePools;
    }
}
