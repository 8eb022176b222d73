/*
 * Holds a cancellation token and two maps keyed by scene node, one of ConfigPopup and one of
 * FadeNode, so each node has at most one of each; the fields are public for callers to fill.
 */
using System.Threading;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.SlotEngine.Managers;

namespace ArtEngine.Base.ArtEngine.Implementation {
    public class AnimationRepository {
        public CancellationToken DisposeToken;

        public AnimationRepository(CancellationToken disposeToken) {
            DisposeToken = disposeToken;
        }

        public System.Collections.Generic.Dictionary<AbstractNode, ConfigPopup> PopupCollection
            = new System.Collections.Generic.Dictionary<AbstractNode, ConfigPopup>();
        public System.Collections.Generic.Dictionary<AbstractNode, FadeNode> FadeCollection = new System.Collections.Generic.Dictionary<AbstractNode, FadeNode>();
    }
}
