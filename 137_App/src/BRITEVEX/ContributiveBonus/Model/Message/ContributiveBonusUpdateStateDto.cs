// The program's own model, written from its callers: a pushed update of one wheel's sector (the bonus, the player who
// filled it, and the item).
namespace BRITEVEX.ContributiveBonus.Model.Message
{
    public class ContributiveBonusUpdateStateDto
    {
        public string BonusName { get; set; }
        public string UserName { get; set; }
        public ContributiveBonusItem ItemInfo { get; set; }
    }
}
