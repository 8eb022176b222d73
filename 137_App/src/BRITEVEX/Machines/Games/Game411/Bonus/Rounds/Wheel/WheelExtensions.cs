// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel.WheelExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel
{
    public static partial class WheelExtensions
    {
        public static void Dispose(this global::BRITEVEX.Machines.MiniGames.Common.Popups.StartPopupBase self) { }
    }
}
