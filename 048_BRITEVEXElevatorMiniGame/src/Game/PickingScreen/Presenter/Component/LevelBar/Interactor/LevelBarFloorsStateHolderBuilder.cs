/*
 * Builds one floor state per level, from 0 up to the larger of the freemium and premium maximum
 * ids, inclusive. Each floor's type comes from a matching special-level entry, or is regular when
 * there is none. The list is reversed so the top floor comes first.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor
{
    public class LevelBarFloorsStateHolderBuilder : ILevelBarFloorsStateHolderBuilder
    {
        public ILevelBarStateFloorsHolder Build(BonusGameLevelsInfo levelsInfo)
        {
            // Copied once into a list so each floor's lookup goes over the same snapshot.
            IReadOnlyCollection<BonusGameSpecialLevel> specialLevels = levelsInfo.SpecialLevels.ToList();

            // The +1 makes the maximum id inclusive: freemium max 4 and premium max 9 give 10
            // floors, indices 0 to 9.
            int maxIndex = System.Math.Max(levelsInfo.FreemiumLevelMaxId, levelsInfo.PremiumLevelMaxId) + 1;

            var levelsStateHolders = new List<LevelBarFloorItemStateHolder>();
            for (int i = 0; i < maxIndex; i++)
            {
                string floorSpecialType = string.Empty;
                // Only the first entry for a level counts; entries whose level lies outside the
                // range are never matched.
                var specialLevel = specialLevels.FirstOrDefault(s => s.Level == i);
                if (specialLevel != null)
                {
                    floorSpecialType = specialLevel.Type;
                }

                var floorType = ConvertFloorType(floorSpecialType);

                var floorItemState = new LevelBarFloorItemStateHolder(i, floorType);
                levelsStateHolders.Add(floorItemState);
            }

            levelsStateHolders.Reverse();

            var stateHolder = new LevelBarStateFloorsHolder(levelsStateHolders);

            return stateHolder;
        }

        /// <summary>
        /// Exact, case-sensitive match; any other string, including the empty default, maps to
        /// Regular.
        /// </summary>
        private LevelBarFloorType ConvertFloorType(string type)
        {
            switch (type)
            {
                case "shiny":
                    return LevelBarFloorType.Shiny;
                case "gold":
                    return LevelBarFloorType.Gold;
            }

            return LevelBarFloorType.Regular;
        }
    }
}
