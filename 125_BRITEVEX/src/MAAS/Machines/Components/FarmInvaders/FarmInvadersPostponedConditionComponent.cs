/*
 * Decides whether mega-win handling should wait for anticipation. Anticipation counts as active
 * when the value 1 appears on any of the first three view reels of the current response. A
 * ShowMegaWinAfterAnticipationFinishEvent is handled only while anticipation is active, and
 * state-machine handling happens only while it is not.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersPostponedConditionComponent : PostponedConditionComponent
    {
        public override bool ShouldHandleCustomEvent( IEvent e ) => e is ShowMegaWinAfterAnticipationFinishEvent && IsAnticipationActive();

        public override bool ShouldHandleStateMachineEvent( SpinResponseEx current, SpinResponseEx previous )
        {
            return !IsAnticipationActive();
        }

        private bool IsAnticipationActive()
        {
            List<List<int>> reels = GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.ViewReels;

            // Only the first three reels are read, so ViewReels needs at least three entries or
            // the indexing throws.
            for ( var visibleReel = 0; visibleReel < 3; visibleReel++ )
            {
                if ( reels[ visibleReel ].Contains( 1 ) )
                {
                    return true;
                }
            }

            return false;
        }
    }
}
