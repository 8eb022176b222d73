/*
 * The reels shown at game start are taken from the start-game response's InitialReels instead of
 * the base provider's source.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.IconHandling.FakeReels
{
    public class RapidFireReelsConfigProvider : ReelsConfigProvider
    {
        public override List<List<int>> GetStartViewReelsSource()
        {
            return ConfigDataSource.StartGameResponse.InitialReels;
        }
    }
}
