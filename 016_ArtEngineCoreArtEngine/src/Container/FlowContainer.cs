/*
 * A node in a singly linked chain: a list of feature containers plus a settable link to the next
 * node, which ArtEngineRegisterBase.Build fills in after it creates each node.
 */
using System.Collections.Generic;

namespace ArtEngine.Core.ArtEngine.Container
{
    public class FlowContainer
    {
        public readonly List<FeatureEngineContainer> FeatureEngineCollections;
        public FlowContainer Collection;

        public FlowContainer(List<FeatureEngineContainer> featureEngineCollections, FlowContainer collection)
        {
            FeatureEngineCollections = featureEngineCollections;
            Collection = collection;
        }
    }
}
