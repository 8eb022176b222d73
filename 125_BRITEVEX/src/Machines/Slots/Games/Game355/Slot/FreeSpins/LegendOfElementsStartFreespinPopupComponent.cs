/*
 * Builds the start-of-free-spins popup for this game. It remembers the tuple from the latest
 * LegendOfElementsStartFreeSpinsEvent. For a first trigger it creates a
 * LegendOfElementsStartFreeSpinPopup whose icon states and count text come from that tuple. A
 * retrigger instead uses the generic partitioned popup loaded from the retrigger scene. Both
 * variants then receive the calculated free-spin count, the additional flag and background sound.
 */
using System;
using BRITEVEX.Machines.Resources;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Animations;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Animations.Actions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Definitions;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Events;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins.UIControls;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins
{
    internal class LegendOfElementsStartFreespinPopupComponent : SeparatedStartFreespinsPopupComponent
    {
        /// <summary>
        /// Null until the first LegendOfElementsStartFreeSpinsEvent; a first-trigger popup needs it
        /// set, since ChangeStateIcons reads its items.
        /// </summary>
        private Tuple<int, int, int> _stateIndexes;
        public LegendOfElementsStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
        }

        protected override PopupV3<SharingPopupResult> CreateStartFreespinsPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            PartitionedStartFreespinsPopup popup;
            
            var isRetriger = IsAdditionalFreespins(current, previous);
            if (isRetriger)
            {
                popup = MachinesUIFactory.CreateAndInitialize<PartitionedStartFreespinsPopup>("slot/popups/freespins/retrigger/scene.object", ContentSystem.Scenes.SceneVersion.V1);
            }
            else
            {
                popup = MachinesUIFactory
                    .CreateAndInitialize<LegendOfElementsStartFreeSpinPopup>()
                        .ChangeStateIcons(_stateIndexes);
            }

            // WithFreespinCount runs after ChangeStateIcons, so the calculated quantity is applied
            // last.
            return popup
                .WithFreespinCount(CalculateFreeSpinsQuantity(current, previous))
                .IsAdditional(isRetriger)
                .WithBgSound(true);
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (e is BRITEVEX.Machines.Slots.Games.Game355.Slot.Events.LegendOfElementsStartFreeSpinsEvent legendOfElementsStartFreeSpinsEvent)
            {
                // Only stores the tuple; the event still reaches the base handler.
                _stateIndexes = legendOfElementsStartFreeSpinsEvent.StateIndexes;
            }
            return base.HandleEvent(e);
        }
    }
}
