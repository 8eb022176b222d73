/*
 * Decides whether a tap on the root scene hit a tooltip. An event filter on the RootHolderV3 node
 * reports clicks, each click first raises AnywhereClicked, and TooltipClicked is then raised for
 * every configured tooltip whose rectangle contains the point. Initialize must run before Dispose,
 * which detaches the filter.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    /// <summary>
    /// Основной класс, решает является ли ткап тулвипом или просто ткапом по экрану
    /// </summary>
    public class TooltipTouchSolver : ITooltipTouchSolver
    {
        private readonly IEnumerable<TooltipTouchInfo> _touchInfo;
        private ContainerNode _rootScene;
        private TooltipTouchEventFilter _touchEventFilter;
        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check.
        /// </summary>
        public event Action AnywhereClicked = delegate {  };
        public event Action<string> TooltipClicked = delegate { };

        public TooltipTouchSolver(IEnumerable<TooltipTouchInfo> touchInfo)
        {
            _touchInfo = touchInfo;
        }
        
        public void Initialize(TooltipInitializeContext initializeContext)
        {
            _rootScene = initializeContext.Canvas.BfSearch<ContainerNode>("RootHolderV3");
            _touchEventFilter = new TooltipTouchEventFilter();
            _touchEventFilter.OnClick += OnClick;
            _rootScene.EventFilters.Add(_touchEventFilter);
        }

        public void Dispose()
        {
            _touchEventFilter.OnClick -= OnClick;
            _rootScene?.EventFilters.Remove(_touchEventFilter);
        }

        private void OnClick(Point point)
        {
            AnywhereClicked();
            foreach (var touchInfo in _touchInfo)
            {
                // Tooltips with an empty rectangle are skipped. Overlapping tooltips each raise
                // TooltipClicked for the same tap.
                if (!touchInfo.Tooltip.Size.Equals(Rectangle.Empty)
                    && touchInfo.Tooltip.Size.Contains(point))
                {
                    TooltipClicked(touchInfo.Tooltip.Id);
                }
            }
        }
    }
}
