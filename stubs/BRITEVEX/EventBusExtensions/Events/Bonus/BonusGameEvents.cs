// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Events.Bonus.BonusGameEvents is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Events.Bonus
{
    public partial class BonusGameEvents
    {
        public static string BonusGameJackpotWin { get; set; }
    }
}
