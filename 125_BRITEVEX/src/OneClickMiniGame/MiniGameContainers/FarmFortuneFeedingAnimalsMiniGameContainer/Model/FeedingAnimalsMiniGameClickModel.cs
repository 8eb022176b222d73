/*
 * Holds the play result the click response animation needs: the wheel stop index, the won sector
 * value passed to the win dialog event, and whether it was a win-all result, which selects the
 * special sound.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model
{
    public class FeedingAnimalsMiniGameClickModel : MiniGameClickModel
    {
        public readonly bool WinAll;
        public readonly int StopIndex;
        public readonly double SectorValue;

        public FeedingAnimalsMiniGameClickModel(MiniGameClickState state, int stopIndex, double sectorValue,
            bool winAll) : base(state)
        {
            WinAll = winAll;
            StopIndex = stopIndex;
            SectorValue = sectorValue;
        }
    }
}
