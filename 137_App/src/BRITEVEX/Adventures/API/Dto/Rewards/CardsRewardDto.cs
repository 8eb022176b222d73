// Written from the program's callers (125/Adventures): a card pack reward's data, the pack's id.
namespace BRITEVEX.Adventures.API.Dto.Rewards
{
    public class CardsRewardDto
    {
        public long packageId;
    }
}
