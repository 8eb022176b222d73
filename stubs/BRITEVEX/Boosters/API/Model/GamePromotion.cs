// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.GamePromotion is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial class GamePromotion
    {
        public static dynamic DoubleBoom { get; set; }
        public static dynamic LevelBlast { get; set; }
    }
}
