using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Controllers.Events
{
    /// <summary>
    /// Turns the machine's game features (as the bet manager sends them) into the higher max bet feature: the "BET"
    /// feature switches it on when its groups hold "BALANCE_FILTERED" and off otherwise; without a "BET" feature nothing
    /// is raised.
    /// </summary>
    public class HmbFeatureEventTrigger : AbstractEventTrigger<IReadOnlyCollection<NreGameFeature>, HmbFeature>
    {
        protected override HmbFeature Convert(IReadOnlyCollection<NreGameFeature> source)
        {
            var betFeature = source?.FirstOrDefault(f => f.type == "BET");
            if (betFeature == null)
                return null;
            return new HmbFeature { HmbEnabled = betFeature.groups != null && betFeature.groups.Contains("BALANCE_FILTERED") };
        }
    }
}
