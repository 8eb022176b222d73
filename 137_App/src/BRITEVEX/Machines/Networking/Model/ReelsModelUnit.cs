// The fake reels' current set (BRITEVEX.Machines.Networking.Model.ReelsModelUnit), written from its caller (125's fake-reels
// icon enumerator reads its provider's): the reel set shown with the mode it was made for.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Networking.Model
{
    public class ReelsModelUnit
    {
        public ReelsModelUnit(IFakeReelSet reels, ReelsAndSpinModeType mode)
        {
            Reels = reels;
            Mode = mode;
        }

        public IFakeReelSet Reels { get; }

        public ReelsAndSpinModeType Mode { get; }
    }
}
