/*
 * Takes the multi-engine feature-manager component list and appends three more component types to
 * its end.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;

namespace BRITEVEX.Machines.Slots.Info.FeatureManager
{
    public class MfeSlotMultiDefaultSlotWithFeatureManagerComponents : MultiDefaultSlotWithFeatureManagerComponents
    {

        public MfeSlotMultiDefaultSlotWithFeatureManagerComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // The base list is built first, so the three entries below follow every base entry and
            // GetComponents creates them last. Append does no duplicate check, so a type already
            // in the list would get a second entry.
            base.Register();

            Append(typeof(DisableBackToLobbyButtonComponent));
            Append(typeof(MfeSlotCloseHandlerComponent));
            Append(typeof(BackToPreviousLocationEndOfFreespinComponent));
        }

    }
}
