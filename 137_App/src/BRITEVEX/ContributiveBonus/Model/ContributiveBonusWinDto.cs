// The program's own model, written from its callers: the server's answer to a contributive bonus play (the won sector's
// position, its type, "COMMUNITY_WON" for a community jackpot, and the win as shown).
namespace BRITEVEX.ContributiveBonus.Model
{
    public class ContributiveBonusWinDto
    {
        public int Position { get; set; }
        public string Type { get; set; }
        public int Value { get; set; }
    }
}
