/*
 * Tree node for built animations: each holds an action, a NodeType, a settable parent and a child
 * list that is read-only here, changed through AddChild and RemoveChild.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Types;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface INode
    {
        INode Parent { get; set; }
        IReadOnlyList<INode> Children { get; }
        NodeType Type { get; }
        AbstractIntervalAction Action { get; }

        void AddChild(INode node);

        void RemoveChild(INode node);
    }
}
