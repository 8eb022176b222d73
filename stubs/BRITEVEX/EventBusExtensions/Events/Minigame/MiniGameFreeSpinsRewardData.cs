// Stand-in for the framework's mini-game free spins reward bus data (BRITEVEX.EventBusExtensions.Events.Minigame.MiniGameFreeSpinsRewardData):
// the free spins a one-click mini-game gave, and their mode where the game has several.
namespace BRITEVEX.EventBusExtensions.Events.Minigame
{
    public class MiniGameFreeSpinsRewardData
    {
        public MiniGameFreeSpinsRewardData(int freeSpinsCount, int mode = 0)
        {
            FreeSpinsCount = freeSpinsCount;
            Mode = mode;
        }

        public int FreeSpinsCount { get; }

        public int Mode { get; }
    }
}
