/*
 * Collects animation containers into a forced list and ten level slots, and Build turns them into
 * a FlowContainer chain. The head node holds the forced entries and links to one node per non-null
 * level, in index order.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Container;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class ArtEngineRegisterBase
    {
        public List<FeatureEngineContainer> ForceAnim = new List<FeatureEngineContainer>();
        /// <summary>
        /// A slot left null gets no node, but an empty list still produces a node with no entries.
        /// </summary>
        public List<FeatureEngineContainer>[] AnimLevelCollections = new List<FeatureEngineContainer>[10];

        public FlowContainer Build()
        {
            // Lists are copied, so later edits to ForceAnim or the level lists do not change a
            // built chain; the containers themselves are shared.
            var forceAnims = new List<FeatureEngineContainer>();
            for (var i = 0; i < ForceAnim.Count; i++)
            {
                forceAnims.Add(ForceAnim[i]);
            }

            FlowContainer currentCollection = null;
            FlowContainer rootCollection = null;

            for (var i = 0; i < AnimLevelCollections.Length; i++)
            {
                if (AnimLevelCollections[i] != null)
                {
                    var feCollection = new List<FeatureEngineContainer>();
                    for (var j = 0; j < AnimLevelCollections[i].Count; j++)
                    {
                        feCollection.Add(AnimLevelCollections[i][j]);
                    }

                    var newCollection = new FlowContainer(feCollection, null);
                    if (currentCollection != null)
                    {
                        // Appends to the tail: with only slots 0 and 3 filled, the chain is head,
                        // then the level 0 node, then the level 3 node.
                        currentCollection.Collection = newCollection;
                    }
                    else
                    {
                        rootCollection = newCollection;
                    }

                    currentCollection = newCollection;
                }
            }

            // With no levels filled, the head's Collection is null.
            return new FlowContainer(forceAnims, rootCollection);
        }
    }
}
