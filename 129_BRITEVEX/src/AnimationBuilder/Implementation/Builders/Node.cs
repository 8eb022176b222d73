/*
 * Holds one vertex of the builder's tree: group nodes keep an ordered list of children, and Single
 * nodes carry an Action. AddChild and RemoveChild keep each child's Parent in step with the list,
 * which End uses to climb the tree.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Types;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Implementation.Builders
{
    public class Node : INode
    {
        private readonly List<INode> _children;


        public Node(NodeType type)
        {
            Type = type;

            _children = new List<INode>();
        }


        public AbstractIntervalAction Action { get; set; }

        public IReadOnlyList<INode> Children => _children;

        public INode Parent { get; set; }

        public NodeType Type { get; private set; }


        public void AddChild(INode node)
        {
            if (Type == NodeType.Single)
            {
                throw new InvalidOperationException("You couldn't add child to Single node.");
            }

            node.Parent = this;
            _children.Add(node);
        }

        /// <summary>
        /// List.Remove drops the first matching entry and does nothing if the node isn't there, but
        /// Parent is cleared either way.
        /// </summary>
        public void RemoveChild(INode node)
        {
            node.Parent = null;
            _children.Remove(node);
        }
    }
}
