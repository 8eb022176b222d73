/*
 * Builds arrow state holders for indices 0 up to maxIndex - 1, stored in descending order so the
 * highest index comes first; maxIndex 3 gives 2, 1, 0, and 0 or less gives an empty holder.
 */
using System.Collections.Generic;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor
{
    public class LevelBarArrowsStateHolderBuilder : ILevelBarArrowsStateHolderBuilder
    {
        public ILevelBarArrowsStateHolder Build(int maxIndex)
        {
            var items = new List<LevelBarArrowItemStateHolder>();

            for (int i = 0; i < maxIndex; i++)
            {
                items.Add(new LevelBarArrowItemStateHolder(i));
            }

            items.Reverse();

            var stateHolder = new LevelBarArrowsStateHolder(items);

            return stateHolder;
        }
    }
}
