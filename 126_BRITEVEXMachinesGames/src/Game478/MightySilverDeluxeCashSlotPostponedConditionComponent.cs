/*
 * Records whether a respin feature is running, from the "RespinBegin" and "RespinFeatureFinish"
 * simple events, and claims ShowPopupInCustomOrderEvent only when no respin is active and the last
 * round was not free spins. Every event still goes on to the base handler.
 */
namespace BRITEVEX.Machines.Games.Game478
{
    using Core.Controllers.Infra.Events;
    using JetBrains.Annotations;
    using Machines.Slots.Components.Composite;
    using Machines.Slots.Games.Common.CashSlotComponents.Composite;
    using BRITEVEX.SlotEventDispatcher;
    internal class MightySilverDeluxeCashSlotPostponedConditionComponent : CashSlotPostponedConditionComponent
    {
        /// <summary>
        /// Starts false, so popup events are claimed until the first "RespinBegin" arrives.
        /// </summary>
        private bool _isRespinFeatureActive = false;

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowPopupInCustomOrderEvent
                && !CurrentResponse.Spin.WasFreeSpinsLastRound
                && !_isRespinFeatureActive;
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

            // The flag changes before delegation, and the base result is returned unchanged.
            return base.HandleEvent(e);
        }
    }
}
