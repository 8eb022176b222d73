// Stand-in written from the program's callers: BRITEVEX.Trs.API.Model.Loyalty.LoyaltyExtensions is used here but not held by this program.

namespace BRITEVEX.Trs.API.Model.Loyalty
{
    public static partial class LoyaltyExtensions
    {
        public static dynamic FindByUnlockLevel(this global::BRITEVEX.Games.API.Games.IGamesRepository self, int level) => default;
        public static bool IsUnlocked(this global::BRITEVEX.Games.API.Model.GameModel self, int userLevel) => default;
    }
}
