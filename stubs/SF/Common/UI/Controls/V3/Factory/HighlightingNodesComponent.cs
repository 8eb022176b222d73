// Stand-in for the framework's node highlighting (SF.Common.UI.Controls.V3.Factory): the holder's highlighted nodes are
// kept (nothing is drawn); a new highlight replaces the last one, RemoveHighlight (and Dispose) clears it.
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.V3.Factory
{
    public class HighlightingNodesComponent : IHighlightingNodesComponent
    {
        private readonly List<AbstractNode> _highlighted = new List<AbstractNode>();

        public HighlightingNodesComponent(ContainerNode holder)
        {
            Holder = holder;
        }

        public ContainerNode Holder { get; }

        public IReadOnlyList<AbstractNode> HighlightedNodes => _highlighted;

        public void HighlightNodes(params AbstractNode[] nodes)
        {
            _highlighted.Clear();
            _highlighted.AddRange(nodes);
        }

        public void RemoveHighlight() => _highlighted.Clear();

        public void Dispose() => RemoveHighlight();
    }

    public class HighlightingNodesComponentFactory : IHighlightingNodesComponentFactory
    {
        public IHighlightingNodesComponent Create(ContainerNode holder) => new HighlightingNodesComponent(holder);
    }

    public class HighlightingNodesComponentModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<HighlightingNodesComponentFactory>().As<IHighlightingNodesComponentFactory>().SingleInstance();
        }
    }
}
