// The league points message's model builder (BRITEVEX.Clans.Arena.League.Model.LeaguePointsMessageModelBuilder), which
// 123's ClansApiModule registers as itself; no file in the tree asks it for anything, so it has no members.
namespace BRITEVEX.Clans.Arena.League.Model
{
    public class LeaguePointsMessageModelBuilder
    {
    }
}
