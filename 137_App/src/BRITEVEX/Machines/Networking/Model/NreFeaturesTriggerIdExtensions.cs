// Written from the program's callers: the feature triggers of the given trigger ids, the ids given one by one (as the roaming
// wild data builder passes a single id); the same filter as NreFeaturesTriggerExtensions.ByTriggerIds. The same for target
// ids (ByTargetIds, as the progressive data builders pass one).
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    public static class NreFeaturesTriggerIdExtensions
    {
        public static IEnumerable<NreFeaturesTrigger> ByTriggerIds(this IEnumerable<NreFeaturesTrigger> featuresTriggers, params int[] triggerIds) =>
            NreFeaturesTriggerExtensions.ByTriggerIds(featuresTriggers, (IEnumerable<int>)triggerIds);

        public static IEnumerable<NreFeaturesTrigger> ByTargetIds(this IEnumerable<NreFeaturesTrigger> featuresTriggers, params int[] targetIds) =>
            NreFeaturesTriggerExtensions.ByTargetIds(featuresTriggers, (IEnumerable<int>)targetIds);
    }
}
