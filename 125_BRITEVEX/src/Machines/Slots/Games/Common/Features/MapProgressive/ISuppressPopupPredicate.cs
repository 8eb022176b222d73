/*
 * Decides from a single spin response whether a popup is suppressed.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive {
    public interface ISuppressPopupPredicate {
        bool Evaluate(SpinResponseEx response);
    }
}
