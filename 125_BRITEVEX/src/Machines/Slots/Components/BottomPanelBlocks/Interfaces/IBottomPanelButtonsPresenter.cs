/*
 * Bottom-panel button presenter that exposes its BottomPanelItem; it is IDisposable, so its owner
 * must dispose it.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces
{
    public interface IBottomPanelButtonsPresenter : IBottomPanelPresenter, IDisposable
    {
        BottomPanelItem Item { get; }
    }
}
