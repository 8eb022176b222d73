/*
 * Extension helpers: a progressive-spin test on spin responses and a fixed emerald symbol index
 * available to any slot component.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    public static class EnchantedOzUtils
    {
        private const int EmeraldIndex = 18;

        public static bool IsProgressiveSpins(this SpinResponseEx spinResponseEx)
        {
            if (spinResponseEx.ScatterType == "FREE_SPINS_WITH_PROGRESSIVE")
            {
                return true;
            }

            // First throws if no progressive state has id 2, so a response that is not a
            // progressive scatter must carry that entry.
            var progressive = spinResponseEx.ProgressiveStates
                .First(p => p.id == 2);

            return progressive.isActive;
        }

        public static int GetEmeraldIndex(this SlotComponentBase component)
        {
            return EmeraldIndex;
        }
    }
}
