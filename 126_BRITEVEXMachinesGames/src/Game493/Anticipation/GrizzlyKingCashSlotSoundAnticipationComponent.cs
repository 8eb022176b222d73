/*
 * Picks the game field used for sound anticipation: field 1 when the next spin will be a respin or
 * the current response is a super coin grab, otherwise field 0; all other behaviour comes from the
 * cash slot base.
 */
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game493.Anticipation
{
    internal class GrizzlyKingCashSlotSoundAnticipationComponent : CashSlotSoundAnticipationComponent
    {
        public GrizzlyKingCashSlotSoundAnticipationComponent(
            AnimationPlayerComponent animationPlayerComponent, 
            MultiEngineReelEngineComponent multiEngineReelEngineComponent, 
            MultiIndependentReelEngineEventSystemComponent independentReelEngineEventSystemComponent, 
            ArtEngineComponent artMainEngineComponent = null) : base(
            animationPlayerComponent, 
            multiEngineReelEngineComponent, 
            independentReelEngineEventSystemComponent,
            artMainEngineComponent)
        {   
        }

        /// <summary>
        /// The conditions are ORed, so a super coin grab with no pending respin still gives 1; only
        /// when both are false is 0 returned.
        /// </summary>
        protected override int GetActiveGameField()
        {
            if (CurrentResponse.Respin.NextSpinWillBeRespin ||
                GrizzlyKingUtils.IsSuperCoinGrab(CurrentResponse))
            {
                return 1;
            }
            
            return 0;
        }
    }
}
