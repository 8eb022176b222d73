/*
 * Holds the preview data the start and restore animations draw: one entry per sector in display
 * order, whose list index sets the segment and text ids, and the background id that selects the
 * product_{n} background state.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model
{
    public class FeedingAnimalsMiniGameStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<FeedingAnimalsWheelSectorInfo> SectorValues;
        public readonly int BackgroundId;

        public FeedingAnimalsMiniGameStartModel(MiniGameStartState state,
            IReadOnlyList<FeedingAnimalsWheelSectorInfo> sectorValues, int backgroundId) : base(state)
        {
            SectorValues = sectorValues;
            BackgroundId = backgroundId;
        }
    }
}
