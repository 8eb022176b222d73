// Written from the program's callers: BRITEVEX.Contracts.Property.CanvasFactory, a canvas of layers a screen controller makes
// (a machine's slot makes its features' layers on its game view): each layer is a node under the parent, drawn in the
// layer's order and named after it; ResolveContainer gives a layer's node (null for a layer not made).
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Contracts.Property
{
    public class CanvasFactory : ICanvasFactory
    {
        private readonly Dictionary<int, ContainerNode> _layers = new Dictionary<int, ContainerNode>();

        public void CreateWithParent(ContainerNode parent, Game game, CanvasInitializationInfo info)
        {
            var layer = new ContainerNode(game, info.Layer) { Id = info.Name };
            parent.AddChild(layer);
            _layers[info.Layer] = layer;
        }

        /// <summary>A node made elsewhere taken as one of the canvas's layers.</summary>
        public void SetContainer(int layer, ContainerNode node)
        {
            _layers[layer] = node;
        }

        public ContainerNode ResolveContainer(int layer) => _layers.TryGetValue(layer, out var node) ? node : null;
    }
}
