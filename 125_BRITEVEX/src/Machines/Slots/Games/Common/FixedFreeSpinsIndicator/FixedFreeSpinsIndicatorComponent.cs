/*
 * Adapts the free-spins indicator so it stays hidden while free spins are only beginning. Handlers
 * that would update the indicator at that point skip the base behaviour. The indicator is shown
 * later by the "ShowFreeSpinsIndicator" event, which the start-free-spins popup components
 * dispatch after their popup or animation ends, or on recovery into free spins. It is hidden by
 * "HideFreeSpinsIndicator" or when a running free-spins series gains spins. Subclasses change what
 * "begin" means and how showing and hiding are drawn through the virtual members.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Gamble.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SpinSettings;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    public class FixedFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {     
        public FixedFreeSpinsIndicatorComponent(IEventBusService eventBus = null) : base(eventBus)
        {
        }

        /// <summary>
        /// The two indicator events are handled here and return false without reaching the base
        /// handler. Every other event goes to the base.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowFreeSpinsIndicator"))
            {
                ShowIndicator();
                return false;
            }
            if (SimpleEventWithId.IsSimpleEvent(e, "HideFreeSpinsIndicator"))
            {
                HideIndicator();
                return false;
            }

            return base.HandleEvent(e);
        }

        protected override void FreeSpinRecoveryOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            ShowIndicator();
        }

        /// <summary>
        /// Redraws the indicator from the current response rather than from an event payload, so it
        /// reflects the latest spin state whenever it is called.
        /// </summary>
        protected virtual void ShowIndicator()
        {
            UpdateIndicator(CurrentResponse);
        }

        /// <summary>
        /// The base update runs only when this is not the start of free spins. Added spins hide the
        /// indicator even after the base update has run.
        /// </summary>
        protected override void BeginFreeSpinsOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!IsBeginFreeSpins(current, previous))
            {
                base.BeginFreeSpinsOnParamedExited(current, previous);
            }

            if (IsAdditionalFreespins(current, previous))
            {
                HideIndicator();
            }
        }

        protected override void FreeSpinOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!IsBeginFreeSpins(current, previous))
            {
                base.FreeSpinOnParamedEntered(current, previous);
            }
        }

        protected override void BeginMakeRequestOnParamedEntering(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!IsBeginFreeSpins(current, previous))
            {
                base.BeginMakeRequestOnParamedEntering(current, previous);
            }
        }

        /// <summary>
        /// Example: a non-bonus, non-scatter response with FreeSpins.IsBegin true and IsGift false
        /// counts as a beginning. A gifted start does not, so the base behaviour runs for gifts.
        /// </summary>
        protected virtual bool IsBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            return !current.IsBonus && !current.IsScatter && current.FreeSpins.IsBegin && !current.FreeSpins.IsGift;
        }

        /// <summary>
        /// Example: previous count 4 with previous total 10, now total 15, not a gift, gives true.
        /// A null previous, a previous count of 0 or an unchanged total gives false.
        /// </summary>
        protected bool IsAdditionalFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            return previous != null
                && previous.FreeSpins.Count != 0
                && current.TotalFreeSpins != previous.TotalFreeSpins
                && !previous.FreeSpins.IsGift;
        }
    }
}
