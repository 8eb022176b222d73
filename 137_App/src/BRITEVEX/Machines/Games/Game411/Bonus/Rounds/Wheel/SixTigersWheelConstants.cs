// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel.SixTigersWheelConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel
{
    public partial class SixTigersWheelConstants
    {
        public static dynamic JackpotPopupPathByType { get; set; }
    }
}
