/*
 * Updates a list of scene nodes from the game's FramePulse event instead of the normal component
 * loop. It subscribes in the constructor and starts inactive, so nothing updates until Active is
 * set, and Dispose unsubscribes. Only AbstractNode children that have a parent are updated, each
 * against its parent's transform.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Models;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.UI
{
    public class TickableObject : GameComponent
    {
        /// <summary>
        /// Shared by all instances and sized once from the registrator's model count; all of its
        /// entries are null.
        /// </summary>
        protected static readonly AbstractModel[] EmptyModelCollection = new AbstractModel[ModelsRegistrator.DefaultModelsRegistrator.ModelsCount];

        public readonly List<GameComponent> _components;

        public TickableObject(Game game) : base(game)
        {
            _components = new List<GameComponent>();

            Game.FramePulse.FramePulsate += PulserUpdate;
            Active = false;
        }

        private void PulserUpdate(float frameTime)
        {
            // frameTime is treated as milliseconds, at 10000 ticks per millisecond: 16.5 becomes
            // 165000 ticks, or 16.5 ms, and the cast drops any fraction of a tick.
            Update(new GameTime(0, TimeSpan.Zero, TimeSpan.FromTicks((long)(frameTime * 10000))));
        }

        /// <summary>
        /// Null is ignored. Duplicates are kept and are updated once per occurrence.
        /// </summary>
        public void AddChild(GameComponent child)
        {
            if (child == null)
                    return;

            _components.Add(child);
        }

        public void RemoveChild(GameComponent child)
        {
            if (child == null)
                return;

            _components.Remove(child);
        }

        public void RemoveChildren()
        {
            _components.Clear();
        }

        public override void Update(GameTime time)
        {
            if (Active)
            {
                // Children must not be added or removed while this loop runs, because List
                // enumeration throws on modification. Components that are not nodes are skipped.
                foreach (GameComponent component in _components)
                {
                    if (component is AbstractNode)
                    {
                        UpdateNode((AbstractNode)component, time);
                    }
                }
            }
        }

        private void UpdateNode(AbstractNode node, GameTime time)
        {
            AbstractNode parent = node.Parent;
            if (parent != null)
            {
                node.Update(time, parent.TransformModel, EmptyModelCollection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Game.FramePulse.FramePulsate -= PulserUpdate;
                _components.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
