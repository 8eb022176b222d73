// Stand-in for the Monosyne engine's scene node: an id, a parent, visibility, draw order and a transform, with
// lookups over its subtree. A node of a placeholder scene (a scene loaded from content, which is not written here)
// makes the named child a lookup asks for when it has none, so the views and animations that look children up
// find them; nodes the code creates itself never do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Monosyne.Components;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Scene.V3
{
    public class AbstractNode : GameComponent
    {
        private ContainerNode _parent;

        /// <summary>A plain node, holding a place (125/Stories' answer layout makes one as a gap).</summary>
        public AbstractNode(Game game) : base(game)
        {
        }

        /// <summary>Whether the engine is updating or drawing the node right now (then it is disposed later); the stand-in's
        /// frames update and draw no node, so never.</summary>
        public bool InUpdateRenderLoop { get; internal set; }

        /// <summary>The scene's named actions of the node; controls and icons keep theirs here. A placeholder scene's node has
        /// each one it is asked for, a timeline that plays nothing.</summary>
        public NodeActions Actions => _actions ?? (_actions = new NodeActions(this));

        private NodeActions _actions;

        public sealed class NodeActions : Dictionary<string, Monosyne.Actions.AbstractAction>
        {
            private readonly AbstractNode _node;

            public NodeActions(AbstractNode node) => _node = node;

            public new Monosyne.Actions.AbstractAction this[string name]
            {
                get => TryGetValue(name, out var action) || !_node.IsPlaceholder ? base[name] : base[name] = new Monosyne.Actions.Interval.ParallelInterval();
                set => base[name] = value;
            }
        }

        /// <summary>Kept hidden by the code (beside Visible, which a scene's states also set).</summary>
        public bool Hidden { get; set; }

        /// <summary>Whether the node (and what it holds) takes no touches.</summary>
        public bool BlockEvents { get; set; }

        public int DrawOrder { get; set; }

        public TransformModel TransformModel { get; } = new TransformModel();

        /// <summary>The transform the node follows (its transform's parent).</summary>
        public TransformModel ParentTransformModel { get => TransformModel.Parent; set => TransformModel.Parent = value; }

        /// <summary>The node's bounds in world space, as its scene lays it out (empty for a node nothing sizes).</summary>
        public Rectangle BoundingRect;

        /// <summary>The node's bounds for the option given (a node that knows its own size overrides it).</summary>
        protected virtual void GetBoundingRect(BoundsCalculateOption option, out Rectangle bounds)
        {
            bounds = BoundingRect;
        }

        /// <summary>Recomputes BoundingRect from GetBoundingRect.</summary>
        public void CalculateBounds(BoundsCalculateOption option = BoundsCalculateOption.WithChildren)
        {
            GetBoundingRect(option, out var bounds);
            BoundingRect = bounds;
        }

        /// <summary>Whether a world point falls inside the node's bounds.</summary>
        public bool IsInPoint(Vector2D point) => BoundingRect.Contains(new Point((int)point.X, (int)point.Y));

        public Vector2D CalculateLocalToWorld(Vector2D localPosition) => TransformModel.TransformVector(localPosition);

        /// <summary>The node's transform, its world parameters worked out.</summary>
        public TransformModel CalculateTransformModel()
        {
            TransformModel.CalculateWorldParams();
            return TransformModel;
        }

        /// <summary>A world point in the node's own coordinates.</summary>
        public Vector2D CalculateWorldToLocal(Vector2D worldPosition) => TransformModel.InvertTransformVector(ref worldPosition);

        private NodeFramePulse _framePulse;

        /// <summary>The node's frame pulse (the game's, under the node's own time scale), which its timers and animations run on;
        /// a disposed node's pulse is stopped (made so if it was first asked for after the node was disposed).</summary>
        public IFramePulse FramePulse => Game == null ? null : _framePulse ?? (_framePulse = NewFramePulse());

        private NodeFramePulse NewFramePulse()
        {
            var pulse = new NodeFramePulse(Game.FramePulse);
            if (IsDisposed)
                pulse.Stop();
            return pulse;
        }

        /// <summary>The game's render support.</summary>
        public Graphics.RenderSupport RenderSupport => Game?.RenderSupport;

        /// <summary>The filters that hear the events reaching the node (its scene's named events among them).</summary>
        public Monosyne.Events.Filters.EventFilterList EventFilters { get; } = new Monosyne.Events.Filters.EventFilterList();

        /// <summary>True for the nodes of a scene loaded from content (a blank placeholder).</summary>
        public bool IsPlaceholder { get; set; }

        /// <summary>The topmost node above this one (the node itself when it has no parent): the whole scene it is in.</summary>
        public AbstractNode Root
        {
            get
            {
                AbstractNode node = this;
                while (node.Parent != null)
                    node = node.Parent;
                return node;
            }
        }

        private Monosyne.Fsm.BaseState _stateMachine;

        /// <summary>The node's state machine (its visual states), made on first use; a placeholder node's machine has every
        /// state it is asked for.</summary>
        public Monosyne.Fsm.BaseState StateMachine =>
            _stateMachine ?? (_stateMachine = new Monosyne.Fsm.BaseState(Id, Game?.FramePulse) { IsPlaceholder = IsPlaceholder });

        /// <summary>Starts the node's state machine over from its first state (a new machine).</summary>
        public void RestartStateMachine() => _stateMachine = null;

        public ContainerNode Parent
        {
            get => _parent;
            internal set
            {
                _parent = value;
                TransformModel.Parent = value?.TransformModel;
            }
        }

        protected ModelCollection EmptyModelCollection => ModelCollection.Empty;

        protected virtual IEnumerable<AbstractNode> ChildNodes => Enumerable.Empty<AbstractNode>();

        /// <summary>The node's direct children (none for a node that holds none).</summary>
        public IReadOnlyList<AbstractNode> Children => ChildNodes.ToList();

        /// <summary>The node of that id nearest below this one, whatever its type.</summary>
        public AbstractNode BfSearch(string id) => BfSearch<AbstractNode>(id);

        /// <summary>The node of that id and type nearest below this one (as BfSearch).</summary>
        public T FindById<T>(string id) where T : class => BfSearch<T>(id);

        /// <summary>As FindById, the id a path of ids split by the separator, each found below the one before; '\0' splits
        /// nothing (125/Auctions' main screen looks its nodes up so).</summary>
        public T FindById<T>(string id, char separator) where T : class
        {
            if (separator == '\0' || id.IndexOf(separator) < 0)
                return FindById<T>(id);
            var parts = id.Split(separator);
            AbstractNode node = this;
            for (var i = 0; i < parts.Length - 1 && node != null; i++)
                node = node.FindById<AbstractNode>(parts[i]);
            return node?.FindById<T>(parts[parts.Length - 1]);
        }

        /// <summary>The node of that id nearest below this one, whatever its type. In a placeholder scene a node not there
        /// yet is made of the type that the scene's control holds it under (its field named after the id).</summary>
        public AbstractNode FindById(string id)
        {
            var found = Descendants().FirstOrDefault(n => n.Id == id);
            if (found != null || !IsPlaceholder)
                return found;
            Type type = null;
            for (var node = this; node != null && type == null; node = node.Parent)
                node.PlaceholderTypes?.TryGetValue(id.ToLowerInvariant(), out type);
            var make = typeof(AbstractNode).GetMethod(nameof(MakePlaceholderChild), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .MakeGenericMethod(type ?? typeof(ContainerNode));
            return (AbstractNode)make.Invoke(this, new object[] { id });
        }

        /// <summary>For a placeholder scene's control: the node types its fields hold, by the ids they are named after
        /// (lower case).</summary>
        public IDictionary<string, Type> PlaceholderTypes { get; set; }

        /// <summary>Breadth-first over the subtree below this node: the match nearest this node.</summary>
        public T BfSearch<T>(string id) where T : class
        {
            var found = Descendants().Where(n => n.Id == id).OfType<T>().FirstOrDefault();
            return found ?? MakePlaceholderChild<T>(id);
        }

        public List<T> FindAllById<T>(string id) where T : class
        {
            var found = Descendants().Where(n => n.Id == id).OfType<T>().ToList();
            if (found.Count == 0)
            {
                var made = MakePlaceholderChild<T>(id);
                if (made != null)
                    found.Add(made);
            }
            return found;
        }

        /// <summary>Plays the actions one after another on the node; the task completes when the last has played.</summary>
        public System.Threading.Tasks.Task StartSequenceAsync(params Monosyne.Actions.Interval.AbstractIntervalAction[] actions) =>
            Monosyne.Ext.ActionExtensions.StartActionAsync(this, new Monosyne.Actions.Interval.SequenceInterval(actions));

        /// <summary>The node's control: the node itself when it is one, else the first under it (as the extension).</summary>
        public ControlNode FindByControl() => ControlNodeExtensions.FindByControl(this);

        /// <summary>The object of that type that drives this scene node (a mini game's scene object built over it), if any.</summary>
        public T FindByControl<T>() where T : class => SceneControls.TryGetValue(this, out var control) ? control as T : null;

        internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<AbstractNode, object> SceneControls =
            new System.Runtime.CompilerServices.ConditionalWeakTable<AbstractNode, object>();

        /// <summary>The first node of the type under this one (as the GetFirstChild extension).</summary>
        public T GetFirstChild<T>() where T : class => FindByType<T>().FirstOrDefault();

        public List<T> FindByType<T>() where T : class
        {
            var found = Descendants().OfType<T>().ToList();
            if (found.Count == 0)
            {
                var made = MakePlaceholderChild<T>(typeof(T).Name);
                if (made != null)
                    found.Add(made);
            }
            return found;
        }

        /// <summary>
        /// The nodes below this one whose id fits the pattern, "{0}" standing for a number (item_{0}: item_0,
        /// item_1, ...), in number order.
        /// </summary>
        public IList<T> GetAllChildByPattern<T>(string pattern) where T : class
        {
            var parts = pattern.Split(new[] { "{0}" }, StringSplitOptions.None);
            var regex = new Regex("^" + string.Join("(\\d+)", parts.Select(Regex.Escape)) + "$");
            return Descendants()
                .Select(n => new { Node = n, Match = n.Id == null ? null : regex.Match(n.Id) })
                .Where(x => x.Match != null && x.Match.Success && x.Node is T)
                .OrderBy(x => x.Match.Groups.Count > 1 ? long.Parse(x.Match.Groups[1].Value) : 0)
                .Select(x => (T)(object)x.Node)
                .ToList();
        }

        /// <summary>
        /// The numbered nodes below this one from a first number: the ids fit the pattern with "{0}" a number, from
        /// startIndex on (item_{0} from 0: item_0, item_1, ...), up to the first number no node has.
        /// </summary>
        public IList<T> GetAllChildByPattern<T>(string pattern, int startIndex) where T : class
        {
            var byId = GetAllChildByPattern<T>(pattern)
                .Cast<AbstractNode>()
                .GroupBy(n => n.Id)
                .ToDictionary(g => g.Key, g => g.First());
            var found = new List<T>();
            for (var i = startIndex; byId.TryGetValue(string.Format(pattern, i), out var child); i++)
                found.Add((T)(object)child);
            return found;
        }

        /// <summary>Places this node, in its parent's space, where the other node is in world space.</summary>
        public void SetLocalFromWorldPosition(AbstractNode other)
        {
            var world = other.TransformModel.TransformVector(Vector2D.Zero);
            var parentTransform = Parent?.TransformModel ?? new TransformModel();
            TransformModel.Position = parentTransform.InvertTransformVector(ref world);
        }

        /// <summary>One update of the node against the given parent transform.</summary>
        public virtual void Update(GameTime time, TransformModel parentTransform, ModelCollection models)
        {
            Update(time, parentTransform, (AbstractModel[])null);
        }

        /// <summary>The same update, in the form that carries the custom models as an array (what views override).</summary>
        public virtual void Update(GameTime time, TransformModel parentTransform, AbstractModel[] customModels)
        {
            TransformModel.CalculateWorldParams(parentTransform);
        }

        /// <summary>An input event the engine hands to the node (a wheel turn over it); plain nodes do nothing with it.</summary>
        public virtual void DispatchEvent(Monosyne.Events.Event e)
        {
        }

        public virtual void Draw(RenderContext renderContext)
        {
        }

        protected override void OnDispose()
        {
            _framePulse?.Stop();
            Parent?.RemoveChild(this);
        }

        internal IEnumerable<AbstractNode> Descendants()
        {
            var queue = new Queue<AbstractNode>(ChildNodes);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                yield return node;
                foreach (var child in node.ChildNodes)
                    queue.Enqueue(child);
            }
        }

        /// <summary>
        /// A placeholder scene's node has every child it is asked for: a missing one is made (as a button when
        /// any kind of control will do, so later lookups as any control type find it; as a text node when any
        /// kind of text node will do) and added below it.
        /// </summary>
        private T MakePlaceholderChild<T>(string id) where T : class
        {
            if (!IsPlaceholder || !(this is ContainerNode container))
                return null;
            AbstractNode node;
            if (typeof(T).IsAssignableFrom(typeof(ButtonNode)))
                node = new ButtonNode(Game);
            else if (typeof(T).IsAssignableFrom(typeof(BitmapTextNode)))
                node = new BitmapTextNode(Game);
            else if (typeof(AbstractNode).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract && typeof(T).GetConstructor(new[] { typeof(Game) }) != null)
                node = (AbstractNode)Activator.CreateInstance(typeof(T), Game);
            else
                return null;
            node.Id = id;
            node.IsPlaceholder = true;
            container.AddChild(node);
            if (IsInitialized)
                node.Initialize();
            return node as T;
        }
    }
}
