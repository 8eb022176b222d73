// The program's own model, written from its callers: one sector item of a contributive bonus wheel (its position, its
// value and its type as the server names it).
namespace BRITEVEX.ContributiveBonus.Model
{
    public class ContributiveBonusItem
    {
        public int Position { get; set; }
        public double Value { get; set; }
        public string Type { get; set; }

        public bool IsEmptyType => Type == "EMPTY";
        public bool IsAddedType => Type == "ADDED";
        public bool IsReplaceType => Type == "REPLACE";
        public bool IsOverlappingType => Type == "OVERLAPPING";
        public bool IsCommunityWonType => Type == "COMMUNITY_WON";
    }
}
