/*
 * Extends the counter indicator with txt_counter control nodes that switch between the spin and
 * spins states to match the remaining free-spin count.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Pattern;
using BRITEVEX.Machines.Slots.Components.SmallReels;

namespace BRITEVEX.Machines.Slots.Components
{
    public class CustomFreeSpinsIndicatorWithSingularComponent : CustomFreeSpinsIndicatorComponent
    {
        protected const string SpinId = "spin";
        protected const string SpinsId = "spins";

        // игровое действие по спину в фриспинах указывается добавленным нодом FsCounters + двунаправленным переходом между состояниями spin/spins через
        // StateHelpers.ToState(view, <spinState>).
        protected const string TxtCounterName = "txt_counter";
        protected List<ControlNode> TxtCounters;

        protected override void OnInitialize()
        {
            // Base runs first so FsCounters is filled before the txt_counter lookup.
            base.OnInitialize();
            TxtCounters = GameEnvironment.RootScene.FindAllById<ControlNode>(TxtCounterName); 
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (GameEnvironment.SlotState.IsFreespins)
            {
                foreach (var txtCounter in TxtCounters)
                {
                    // Nodes not yet initialized are skipped. Exactly one spin picks the spin
                    // state; any other count, 0 included, picks spins.
                    if(txtCounter.IsInitialized)
                        txtCounter.ToState(response.FreeSpins.Count == 1 ? SpinId : SpinsId);  
                }
            }
            // Called whether or not free spins are active, so the numeric counter still follows
            // the base rules.
            base.UpdateIndicator(response);
        }
    }
}
