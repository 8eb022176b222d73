/*
 * Progress panel popups variant that shows no popups. Reaching progress returns a task that is
 * already complete, recovery does nothing, and the base receives null as its last constructor
 * argument.
 */
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.CommonPopups;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfProgressPanelPopupsComponent : ProgressPanelPopupsComponent
    {
        public DespicableWolfProgressPanelPopupsComponent(
            IOverlayFactory loadingOverlayFactory,
            ScatterMinigameRequestorComponent minigameRequestorComponent,
            ProgressPanelComponent panel,
            ProgressPaneldBalanceComponent balanceComponent)
            : base(loadingOverlayFactory, minigameRequestorComponent, panel, balanceComponent, null)
        {
        }

        protected override Task ShowPopupsOnProgressReached(SpinResponseEx current)
        {
            // A finished task lets awaiting callers continue at once.
            return Task.FromResult(true);
        }

        protected override void ShowPopupsOnRecovery(SpinResponseEx current, SpinResponseEx previous)
        {
            //no op
        }
    }
}
