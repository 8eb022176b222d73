/*
 * Builds BottomPanelItem wrappers for each kind of bottom panel control by passing the control's
 * Enable and Disable, and Show where that overload supplies it, as callbacks; the last overload
 * takes raw delegates.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class BottomPanelItemFactory
    {
        internal BottomPanelItem Create(ILinesChangerButtonsBlock item)
        {
            return new BottomPanelItem(item.Enable, item.Disable, item.Show);
        }

        internal BottomPanelItem Create(IBetChangerButtonsBlock item)
        {
            return new BottomPanelItem(item.Enable, item.Disable, item.Show);
        }

        internal BottomPanelItem Create(IMultiplierChangerButtonsBlock item)
        {
            return new BottomPanelItem(item.Enable, item.Disable, item.Show);
        }

        /// <summary>
        /// The paytable, max bet and auto-spin overloads pass no show callback, so Show on their
        /// items only reapplies the enabled state.
        /// </summary>
        internal BottomPanelItem Create(IPaytableButton item)
        {
            return new BottomPanelItem(item.Enable, item.Disable);
        }

        internal BottomPanelItem Create(IMaxBetButton item)
        {
            return new BottomPanelItem(item.Enable, item.Disable);
        }

        internal BottomPanelItem Create(IAutoSpin item)
        {
            return new BottomPanelItem(item.Enable, item.Disable);
        }

        internal BottomPanelItem Create(IDoubleButton item)
        {
            return new BottomPanelItem(item.Enable, item.Disable, item.Show);
        }

        /// <summary>
        /// Show defaults to null; enable or disable may also be null, because the item skips null
        /// callbacks.
        /// </summary>
        internal BottomPanelItem Create(Action enable, Action disable, Action show = null)
        {
            return new BottomPanelItem(enable, disable, show);
        }
    }
}
