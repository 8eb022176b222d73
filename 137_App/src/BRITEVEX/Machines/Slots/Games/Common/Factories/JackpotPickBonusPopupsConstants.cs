// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Factories.JackpotPickBonusPopupsConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Factories
{
    public partial class JackpotPickBonusPopupsConstants
    {
        public static dynamic TypeToPathMapping { get; set; }
    }
}
