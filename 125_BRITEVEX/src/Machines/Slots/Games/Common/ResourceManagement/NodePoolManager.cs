/*
 * Fixed-size pool of scene nodes handed out one at a time and taken back all together. The
 * constructor's nodes start in an available queue. GetAvailableItem moves the oldest available
 * node to a used queue, ReleasePool moves every used node back, and GetUsedItems returns a copy.
 * Every public method, Dispose included, throws InvalidOperationException once the pool is
 * disposed, so Dispose may be called only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement
{
    public class NodePoolManager : IDisposable
    {
        private Queue<AbstractNode> _usedItems;

        private Queue<AbstractNode> _availableItems;

        private bool _isDisposed;

        /// <summary>
        /// The list is copied into the queue, so later changes to it leave the pool alone; the used
        /// queue is sized for every node.
        /// </summary>
        public NodePoolManager(List<AbstractNode> items)
        {
            _availableItems = new Queue<AbstractNode>(items);
            _usedItems = new Queue<AbstractNode>(items.Count);
        }

        public AbstractNode GetAvailableItem()
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Pool Managed is disposed.");
            }

            AbstractNode result;
            if (_availableItems.Count > 0)
            {
                result = _availableItems.Dequeue();
                _usedItems.Enqueue(result);
            }
            else
            {
                // Running out throws instead of growing; callers must ReleasePool before taking
                // more nodes than the pool holds.
                throw new InvalidOperationException("There are no available items in a pool manager.");
            }

            return result;
        }

        /// <summary>
        /// Returns every handed-out node at once; single nodes cannot be released, and nodes
        /// still available before the call stay available.
        /// </summary>
        public void ReleasePool()
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Pool Managed is disposed.");
            }

            // Released nodes rejoin behind the still-available ones in hand-out order: with A–D,
            // taking A and B then releasing leaves C, D, A, B.
            foreach (var node in _usedItems)
            {
                _availableItems.Enqueue(node);
            }
            _usedItems.Clear();
        }

        public List<AbstractNode> GetUsedItems()
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Pool Managed is disposed.");
            }

            // A new list, so callers cannot change the used queue through it.
            return _usedItems.ToList();
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Pool Managed is disposed.");
            }

            // Only the queues are emptied; the nodes themselves are not disposed here.
            _availableItems.Clear();
            _usedItems.Clear();

            _availableItems = null;
            _usedItems = null;

            _isDisposed = true;
        }
    }
}
