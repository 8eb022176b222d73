using System.Collections.Generic;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Controllers.Events
{
    /// <summary>
    /// The higher max bet trigger of a player whose segment lacks the feature: it takes the game features and raises
    /// nothing, so the feature stays off.
    /// </summary>
    public class FakeHmbFeatureEventTrigger : AbstractEventTrigger<IReadOnlyCollection<NreGameFeature>, HmbFeature>
    {
        protected override HmbFeature Convert(IReadOnlyCollection<NreGameFeature> source) => null;
    }
}
