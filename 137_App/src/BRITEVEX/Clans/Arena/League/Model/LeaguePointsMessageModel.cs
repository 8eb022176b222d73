// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.League.Model.LeaguePointsMessageModel is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.League.Model
{
    public partial class LeaguePointsMessageModel
    {
    }
}
