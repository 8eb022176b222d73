/*
 * Remembers the latest BonusGameEndedEvent and uses its last bonus response to build the Rapid
 * Fire start-free-spins popup when the base requests one. The event still goes to the base
 * handler.
 */
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins.Popups;
using BRITEVEX.Machines.UI.Popups;
using Core.Controllers.Infra.Events;
using AbstractNode = Monosyne.Scene.V3.AbstractNode;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins
{
    public class RapidFireStartFreespinsPopupComponent : SeparatedStartFreespinsPopupComponent
    {
        /// <summary>
        /// Null until a BonusGameEndedEvent is handled, and GetStartFreeSpinsPopup dereferences it,
        /// so that event must arrive before the popup is built. Each new event overwrites it.
        /// </summary>
        BonusGameEndedEvent _bonusGameEndedEvent;

        public RapidFireStartFreespinsPopupComponent(IOverlayFactory loadingOverlayFactory)
            : base(loadingOverlayFactory)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BonusGameEndedEvent bonusGameEndedEvent)
                _bonusGameEndedEvent = bonusGameEndedEvent;

            return base.HandleEvent(e);
        }

        protected override PartitionedStartFreespinsPopup GetStartFreeSpinsPopup()
        {
            return MachinesUIFactory.CreateAndInitialize<RapidFireStartFreespinsPopup>()
                .WithAdditionalInfo(_bonusGameEndedEvent.LastBonusResponse);
        }
    }
}
