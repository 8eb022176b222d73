/*
 * Adjusts free-spin handling for this game: the start popup is skipped for added or gift free
 * spins, and gift free-spin responses that hit a scatter are rewritten to look like a fresh
 * free-spins start.
 */
using SF.Common;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Standard;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Standard;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Game275.Slot
{
    internal class WildAndFreeStartFreespinPopupComponent : AdditionalStartFreespinPopupComponent
    {
        public WildAndFreeStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory) :
            base(loadingOverlayFactory)
        {
        }

        protected override void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Added or gift spins skip the base popup and only resume the state machine.
            if (IsAdditionalFreespins(current, previous))
            {
                StateMachine.Resume();
            }
            else
                base.OnStartFreespins(current, previous);
        }

        protected override bool IsAdditionalFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // True when a free-spin session was already running and the total changed, e.g. a
            // previous total of 10 and a current one of 15, or whenever gift free spins are
            // active.
            return (previous != null && previous.FreeSpins.Count != 0 && current.TotalFreeSpins != previous.TotalFreeSpins) || GameEnvironment.SlotState.IsGiftFreeSpins;
        }
    }

    internal class WildAndFreeStateMachineComponent : GameStateMachineComponent
    {
        public WildAndFreeStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, AutofacExtensions.Factories.ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        public override async Task<SpinResponseEx> DoRequest()
        {
            var res = await base.DoRequest();

            // A null response from the base request is returned unchanged.
            if (res != null && GameEnvironment.SlotState.IsGiftFreeSpins && res.IsScatter)
            {
                // Marks the gift scatter as a normal free-spins start that is beginning and is not
                // a gift, so later steps treat it that way.
                res.ScatterType = "FREE_SPINS";
                res.FreeSpins.IsBegin = true;
                res.FreeSpins.IsGift = false;
            }

            return res;
        }
    }
}
