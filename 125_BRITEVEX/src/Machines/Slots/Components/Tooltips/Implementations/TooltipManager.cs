/*
 * Holds a set of tooltips and routes calls and clicks to them by id. Initialize sets up every
 * tooltip first and then the touch solver. The solver's AnywhereClicked hides the tooltips set to
 * close on any click, and its TooltipClicked hides the tooltip that was clicked. Dispose releases
 * the tooltips, removes both handlers and disposes the solver.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    public class TooltipManager : ITooltipManager
    {
        private readonly ITooltipTouchSolver _tooltipTouchSolver;
        private readonly IEnumerable<ITooltip> _tooltips;

        public TooltipManager(ITooltipTouchSolver tooltipTouchSolver, IEnumerable<ITooltip> tooltips)
        {
            _tooltipTouchSolver = tooltipTouchSolver;
            _tooltips = tooltips;
        }

        public void Initialize(TooltipInitializeContext initializeContext)
        {
            InitializeTooltips(initializeContext);
            _tooltipTouchSolver.Initialize(initializeContext);
            _tooltipTouchSolver.AnywhereClicked += OnAnywhereClicked;
            _tooltipTouchSolver.TooltipClicked += OnTooltipClicked;
        }

        public void Show(string id, ITooltipDto payload)
        {
            GetTooltipById(id).Show(payload);
        }

        public void Hide(string id)
        {
            GetTooltipById(id).Hide();
        }
        
        public void HideAll()
        {
            // With Tooltip, any tooltip that is not showing or idling ignores Hide, so only
            // visible ones start hiding.
            foreach (var tooltip in _tooltips)
            {
                tooltip.Hide();
            }
        }

        public TooltipState GetState(string id)
        {
            return GetTooltipById(id).State;
        }

        public void Dispose()
        {
            foreach (var tooltip in _tooltips)
            {
                tooltip.Dispose();
            }
            _tooltipTouchSolver.AnywhereClicked -= OnAnywhereClicked;
            _tooltipTouchSolver.TooltipClicked -= OnTooltipClicked;
            _tooltipTouchSolver.Dispose();
        }

        private void OnAnywhereClicked()
        {
            foreach (var tooltip in _tooltips)
            {
                if (tooltip.Configuration.CloseBehaviourType == TooltipCloseBehaviourType.Anywhere)
                {
                    tooltip.Hide();
                }
            }
        }

        /// <summary>
        /// A clicked tooltip hides whatever its close behaviour is.
        /// </summary>
        private void OnTooltipClicked(string id)
        {
            GetTooltipById(id).Hide();
        }

        private void InitializeTooltips(TooltipInitializeContext initializeContext)
        {
            foreach (var tooltip in _tooltips)
            {
                tooltip.Initialize(initializeContext);
            }
        }

        /// <summary>
        /// A linear search returns the first tooltip with a matching id, so later tooltips with a
        /// duplicate id are never reached. An unknown id throws InvalidOperationException, which
        /// Show, Hide, GetState and tooltip clicks all pass on to their callers.
        /// </summary>
        private ITooltip GetTooltipById(string id)
        {
            foreach (var tooltip in _tooltips)
            {
                if (tooltip.Id == id)
                {
                    return tooltip;
                }
            }

            throw new InvalidOperationException($"There is not tooltip with Id `{id}`");
        }
    }
}
