// Stand-in written from the program's callers: NewMinigameEngine.Common.Popups.PopupsExtensions is used here but not held by this program.

namespace NewMinigameEngine.Common.Popups
{
    public static partial class PopupsExtensions
    {
        public static void Dispose(this global::BRITEVEX.Machines.Slots.Games.Game012.MiniGame.Rounds.ChooseDragonRound self) { }
    }
}
