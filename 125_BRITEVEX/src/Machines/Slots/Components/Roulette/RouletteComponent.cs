/*
 * Roulette variant of SicBoComponent that changes only what happens when the automatic show or
 * close of the SicBo view finishes.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using EventBus;
using BRITEVEX.Machines.Slots.Components.SicBo;

namespace BRITEVEX.Machines.Slots.Components.Roulette
{
    public class RouletteComponent : SicBoComponent
    {
        public RouletteComponent(IReelStateProvider reelStateProvider, 
                                 IEventBusPublisher publisher, 
                                 IEventBusSubscriber eventBusSubscriber) 
            : base(reelStateProvider, publisher, eventBusSubscriber)
        {
        }

        /// <summary>
        /// Marks any pending skip action as skipped and drops the reference, so it cannot be
        /// skipped again. After that, it re-enables the button only when the current spin was a
        /// regular spin.
        /// </summary>
        protected override void OnAutoShowOrCloseSicBoFinished()
        {
            if (ActionSkipForAutoShowSicbo != null)
            {
                ActionSkipForAutoShowSicbo.Skip = true;
            }

            ActionSkipForAutoShowSicbo = null;

            if (CurrentResponse.Spin.WasRegularSpin)
            {
                ForceEnableButton();
            }
        }
    }
}
