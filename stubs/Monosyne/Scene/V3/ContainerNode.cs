// Stand-in for the Monosyne engine's container node: a node with ordered children.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;

namespace Monosyne.Scene.V3
{
    public class ContainerNode : AbstractNode
    {
        private readonly List<AbstractNode> _children = new List<AbstractNode>();

        /// <summary>A container drawn at the given order among its siblings.</summary>
        public ContainerNode(Game game, int drawOrder) : this(game)
        {
            DrawOrder = drawOrder;
        }

        public ContainerNode(Game game) : base(game)
        {
        }

        /// <summary>A container placed as the given transform places a node (its values are copied), drawn at the given order.</summary>
        public ContainerNode(Game game, Monosyne.Models.TransformModel transform, int drawOrder = 0) : this(game, drawOrder)
        {
            TransformModel.Position = transform.Position;
            TransformModel.Scale = transform.Scale;
            TransformModel.Angle = transform.Angle;
            TransformModel.Origin = transform.Origin;
        }


        protected override IEnumerable<AbstractNode> ChildNodes => _children.ToList();

        /// <summary>The node's direct children; adding to them (ContainerNodeChildren.Add: a collection initializer) adds a
        /// child as AddChild does.</summary>
        public new IReadOnlyList<AbstractNode> Children => new ChildList(this);

        internal sealed class ChildList : List<AbstractNode>
        {
            public readonly ContainerNode Owner;

            public ChildList(ContainerNode owner) : base(owner._children) => Owner = owner;
        }

        /// <summary>Adds the node as the last child, taking it from its previous parent.</summary>
        /// <summary>Sends the event to the node's state machine (its visual states).</summary>
        public void PostStateMachineEvent(string eventName)
        {
            StateMachine.SendEvent(new Monosyne.Events.Event(eventName));
        }

        public void AddChild(AbstractNode node)
        {
            if (node == null || node.Parent == this)
                return;
            node.Parent?.RemoveChild(node);
            _children.Add(node);
            node.Parent = this;
            if (IsInitialized)
                node.Initialize();
        }

        public void RemoveChild(AbstractNode node) => RemoveChild(node, ComponentRemoveMode.Scene);

        /// <summary>Takes the child out; Exit and Deactivate also deinitialize it, Delete, UnloadTexture and Dispose dispose it.</summary>
        public void RemoveChild(AbstractNode node, ComponentRemoveMode mode)
        {
            if (node == null || !_children.Remove(node))
                return;
            node.Parent = null;
            switch (mode)
            {
                case ComponentRemoveMode.Exit:
                case ComponentRemoveMode.Deactivate:
                    node.Deinitialize();
                    break;
                case ComponentRemoveMode.Delete:
                case ComponentRemoveMode.UnloadTexture:
                case ComponentRemoveMode.Destroy:
                case ComponentRemoveMode.Dispose:
                    node.Dispose();
                    break;
            }
        }

        /// <summary>Takes out the child of that id (when it has one), as RemoveChild.</summary>
        public void RemoveChildById(string id) => RemoveChild(_children.FirstOrDefault(child => child.Id == id));

        public void RemoveAllChildren() => RemoveAllChildren(ComponentRemoveMode.Scene);

        public void RemoveAllChildren(ComponentRemoveMode mode)
        {
            foreach (var child in _children.ToList())
                RemoveChild(child, mode);
        }

        /// <summary>A point in this node's space, in world space.</summary>

        /// <summary>A world point in this node's space.</summary>
        public Vector2D CalculateWorldToLocal(Vector2D worldPosition) => TransformModel.InvertTransformVector(ref worldPosition);

        protected override void OnInitialize()
        {
            foreach (var child in _children.ToList())
                child.Initialize();
        }

        protected override void OnDeinitialize()
        {
            foreach (var child in _children.ToList())
                child.Deinitialize();
        }

        protected override void OnDispose()
        {
            foreach (var child in _children.ToList())
                child.Dispose();
            base.OnDispose();
        }
    }

    public static class ContainerNodeChildren
    {
        /// <summary>Adds the node to the container whose children these are.</summary>
        public static void Add(this IReadOnlyList<AbstractNode> children, AbstractNode node) =>
            ((ContainerNode.ChildList)children).Owner.AddChild(node);
    }
}
