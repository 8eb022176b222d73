/*
 * Variant of the fixed indicator that draws nothing itself. Instead, on each update in which the
 * next spin is a free spin, it bubbles an event carrying the remaining free-spin count.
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
    public class FreeSpinsWithStickyWildIndicatorComponent : FixedFreeSpinsIndicatorComponent
    {
        public FreeSpinsWithStickyWildIndicatorComponent() : base()
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        /// <summary>
        /// Unlike its parent, this override does not hide the indicator when spins are added. It
        /// only skips the base update at the start of free spins.
        /// </summary>
        protected override void BeginFreeSpinsOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!IsBeginFreeSpins(current, previous))
            {
                base.BeginFreeSpinsOnParamedExited(current, previous);
            }
        }

        /// <summary>
        /// The base drawing is not called. Only the bubbled event carries the count, for example 7
        /// remaining spins gives an event with 7.
        /// </summary>
        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (response.Spin.NextSpinWillBeFreeSpin)
            {
                DispatchBubblingEvent(new OnFreeSpinEvent(response.FreeSpins.Count));
            }
        }
    }
}
