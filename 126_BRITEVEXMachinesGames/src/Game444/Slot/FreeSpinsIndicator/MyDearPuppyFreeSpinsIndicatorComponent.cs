/*
 * Extends the free-spins indicator with a panel found by id "indicator" and an extra spin count.
 * The panel is shown on each indicator update during free spins and hidden when the early-hide
 * event arrives. When free spins are added, the "FsCounters" nodes show the response's free-spin
 * count plus the value last passed to SetAdditionalSpins. Every event still reaches the base
 * handler.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game444.Slot.FreeSpinsIndicator
{
    internal class MyDearPuppyFreeSpinsIndicatorComponent : CustomFreeSpinsIndicatorWithSingularComponent
    {
        /// <summary>
        /// Stays null if no "indicator" node exists in the root scene. The show path checks for
        /// this.
        /// </summary>
        private ControlNode _freeSpinsIndicatorPanel;
        /// <summary>
        /// Starts at 0 and keeps its value until SetAdditionalSpins is called again.
        /// </summary>
        private int _additionalSpin;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _freeSpinsIndicatorPanel = GameEnvironment.RootScene.FindById<ControlNode>("indicator");
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // The panel is shown only while the slot state is in free spins, before the base
            // indicator update runs.
            if (_freeSpinsIndicatorPanel != null && GameEnvironment.SlotState.IsFreespins)
            {
                _freeSpinsIndicatorPanel.ToState("show");
            }

            base.UpdateIndicator(response);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e.IsSimpleEvent(MyDearPuppyEventConstants.EarlyHideFreespinsIndicatorEvent))
            {
                // The panel is added under the tickable object before its "hide" state is set.
                GameEnvironment.TickableObject.AddChild(_freeSpinsIndicatorPanel);
                _freeSpinsIndicatorPanel.ToState("hide");
            }

            if (e.IsSimpleEvent(SimpleEvents.AddFreeSpinsEvent))
            {
                // The counter adds the extra spins to the response's count. For example, 8 free
                // spins and 2 additional spins display "10".
                SelectNodesById("FsCounters")
                    .ChangeText((CurrentResponse.FreeSpins.Count + _additionalSpin).ToString());
            }

            // Neither branch returns early, so the result always comes from the base handler.
            return base.HandleEvent(e);
        }

        public void SetAdditionalSpins(int additionalSpin)
        {
            _additionalSpin = additionalSpin;
        }
    }
}
