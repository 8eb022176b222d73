/*
 * Decides whether custom popup-order events are handled here. ShouldHandleCustomEvent accepts a
 * ShowPopupInCustomOrderEvent only when the previous round was not free spins and no respin
 * feature is running. HandleEvent keeps that respin flag current before passing every event to the
 * base class.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game493
{
    internal class GrizzlyKingCashSlotPostponedConditionComponent : CashSlotPostponedConditionComponent
    {
        /// <summary>
        /// Starts false and turns true on a "RespinBegin" event. It stays true until
        /// "RespinFeatureFinish", so popups are accepted until a respin begin has been seen.
        /// </summary>
        private bool _isRespinFeatureActive;

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowPopupInCustomOrderEvent && !CurrentResponse.Spin.WasFreeSpinsLastRound && !_isRespinFeatureActive;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "RespinBegin"))
            {
                _isRespinFeatureActive = true;
            }
            else if (SimpleEventWithId.IsSimpleEvent(e, "RespinFeatureFinish"))
            {
                _isRespinFeatureActive = false;
            }

            return base.HandleEvent(e);
        }
    }
}
