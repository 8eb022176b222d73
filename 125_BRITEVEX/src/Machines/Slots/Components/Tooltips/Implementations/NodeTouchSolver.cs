/*
 * Raises AnywhereClicked for every touch that reaches the given container node. It does this by
 * attaching a TooltipTouchEventFilter to the node's event filters in the constructor and removing
 * it in Dispose, and it drops the touch location.
 */
using System;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    public class NodeTouchSolver : INodeTouchSolver
    {
        /// <summary>
        /// Starts with an empty handler so the event can be raised without a null check.
        /// </summary>
        public event Action AnywhereClicked = () => { };

        private readonly ContainerNode _node;
        private readonly TooltipTouchEventFilter _touchEventFilter;
        
        public NodeTouchSolver(ContainerNode node)
        {
            _node = node;
            _touchEventFilter = new TooltipTouchEventFilter();
            _touchEventFilter.OnClick += OnClick;
            _node.EventFilters.Add(_touchEventFilter);
        }

        public void Dispose()
        {
            _touchEventFilter.OnClick -= OnClick;
            _node.EventFilters.Remove(_touchEventFilter);
        }

        private void OnClick(Monosyne.Point point)
        {
            AnywhereClicked();
        }
    }
}
