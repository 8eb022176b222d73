/*
 * Drives a free-spins counter node found by the id "counter" in the root scene. Showing moves the
 * node to its "show" state before the base indicator shows, each update writes the response's
 * remaining free spins as its text, and hiding only moves it to "hide".
 */
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Games.Game404.Slot.FreeSpins
{
    internal class FortunesOfGoldCustomFreeSpinIndicatorComponent : FixedFreeSpinsIndicatorComponent
    {
        private ControlNode _fsCounterHolder;

        public FortunesOfGoldCustomFreeSpinIndicatorComponent()
            : base(null)
        {
        }
        
        protected override void OnInitialize()
        {
            _fsCounterHolder = GameEnvironment.RootScene.FindById<ControlNode>("counter");
            base.OnInitialize();
        }
        
        protected override void ShowIndicator()
        {
            _fsCounterHolder.ToState("show");
            base.ShowIndicator();
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // The base UpdateIndicator is not called, so only this node's text changes on each
            // update.
            _fsCounterHolder.ChangeText(response.Spin.FreeSpinsLeft.ToString());
        }

        protected override void HideIndicator()
        {
            _fsCounterHolder.ToState("hide");
        }
    }
}
