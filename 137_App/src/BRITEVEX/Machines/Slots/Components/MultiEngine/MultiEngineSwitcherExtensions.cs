// The multi-engine switcher's field lists (BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineSwitcherExtensions),
// written from their callers (125's game fields data builder, free spins indicator and watermark proxies): the ids of the
// game fields, of the engines count given, that were active for a response or will be.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public static class MultiEngineSwitcherExtensions
    {
        public static int[] GetWasActiveGameFields(this IMultiEngineSwitcher switcher, int enginesCount, SpinResponseEx response) =>
            Enumerable.Range(0, enginesCount).Where(id => switcher.WasActiveGameField(id, response)).ToArray();

        public static int[] GetWillBeActiveGameFields(this IMultiEngineSwitcher switcher, int enginesCount, SpinResponseEx response) =>
            Enumerable.Range(0, enginesCount).Where(id => switcher.WillBeActiveGameField(id, response)).ToArray();
    }
}
