/*
 * Builds on the feature-manager component list: it swaps the free spins background entry for a
 * fixed one and trades the N-in-row popup entry for an X-in-row popup that is hidden during free
 * spins.
 */
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;

namespace BRITEVEX.Machines.Slots.Info.FeatureManager
{
    class DefaultSlotWithCombinationsComponents : DefaultSlotWithFeatureManagerComponents
    {
        public DefaultSlotWithCombinationsComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
        protected override void Register()
        {
            base.Register();
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(FixedFreeSpinsBackgroundComponent));
            // Removing this entry also drops the ShowDuringFreeSpins setting that the base class
            // put on it.
            Remove(typeof(NInRowPopupComponent));
            Append(typeof(XInRowPopupComponent));
            // Runs after the Append, because Configure throws IndexOutOfRangeException for a type
            // that is not yet in the list.
            InnerConfigure();
        }

        private void InnerConfigure()
        {
            Configure<XInRowPopupComponent>(c => c.ShowDuringFreeSpins = false);
        }
    }
}
