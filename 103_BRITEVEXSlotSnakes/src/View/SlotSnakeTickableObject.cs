/*
 * Updates a list of child nodes from the game's frame pulse. The constructor subscribes
 * PulserUpdate, which wraps the frame time in a GameTime, and Update walks the list only while
 * Active is true. Dispose unsubscribes and clears the list.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Components;

namespace BRITEVEX.SlotSnakes.View
{
    public class SlotSnakeTickableObject : GameComponent
    {
        /// <summary>
        /// Shared by all instances. Its elements are all null, it is sized to the registered model
        /// count, and it is passed to every node update.
        /// </summary>
        protected static readonly AbstractModel[] EmptyModelCollection =
            new AbstractModel[ModelsRegistrator.DefaultModelsRegistrator.ModelsCount];

        public readonly List<GameComponent> _components;

        public SlotSnakeTickableObject(Game game)
            : base(game)
        {
            _components = new List<GameComponent>();
            Game.FramePulse.FramePulsate += PulserUpdate;
            // Starts inactive, so pulses arrive but nothing updates until Active is set true.
            Active = false;
        }

        private void PulserUpdate(float frameTime)
        {
            // Multiplying by 1e4 into ticks treats frameTime as milliseconds. For example, 16.5
            // becomes 165000 ticks, which is 16.5 ms, and the cast truncates fractions of a tick.
            Update(new GameTime(0, System.TimeSpan.Zero, System.TimeSpan.FromTicks((long)(frameTime * 1e4f))));
        }

        public void AddChild(GameComponent child)
        {
            if (child != null)
            {
                // Duplicates are not rejected. A node added twice updates twice per frame, and
                // each Remove drops only one occurrence.
                _components.Add(child);
            }    
        }

        public void RemoveChild(GameComponent child)
        {
            if (child != null)
            {
                _components.Remove(child);
            }
        }

        public void RemoveChildren()
        {
            _components.Clear();
        }

        public override void Update(GameTime time)
        {
            if (Active)
            {
                // Items that are not AbstractNode are skipped. Adding or removing children during
                // this foreach makes List<T> throw InvalidOperationException.
                foreach (var i in _components)
                {
                    if (i is AbstractNode)
                    {
                        UpdateNode(((AbstractNode)i), time);
                    }
                }
            }
        }

        private void UpdateNode(AbstractNode node, GameTime time)
        {
            var p = node.Parent;
            // Parentless nodes are skipped, since the update needs the parent's TransformModel.
            if (p != null)
            {
                node.Update(time, p.TransformModel, EmptyModelCollection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this, the frame pulse would keep calling into the disposed object.
                Game.FramePulse.FramePulsate -= PulserUpdate;
                _components.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
