/*
 * Asynchronous contract for handling one spin event, given both the current and the previous
 * SpinResponseEx so an implementation can react to what changed between them.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks.ChangeBetGroup;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks.LowerPrecisionGroup;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks.MaxBetGroup;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks.PaytableGroup;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Blocks.SkipGroup;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Composite.EventHandlers;
using BRITEVEX.Machines.Slots.Components.FreeSpinPanels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;
using BRITEVEX.Machines.Slots.Components.Winnings.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.SpinGame;
using BRITEVEX.Machines.Utils.View.StopDomino;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    /// <summary>
    /// Every implementation shares this one signature, so a caller can run several of them in turn
    /// with the same pair of responses.
    /// </summary>
    public interface IEventHandler
    {
        /// <summary>
        /// Returns a Task, so a caller that awaits it does not move on until handling finishes, and
        /// an exception stored in the task is rethrown at that await.
        /// </summary>
        Task HandleEvent(SpinResponseEx current, SpinResponseEx previous);
    }
}
