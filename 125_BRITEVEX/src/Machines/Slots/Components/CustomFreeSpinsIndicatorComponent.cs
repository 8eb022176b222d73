/*
 * Shows the free-spin count in plain fs_counter nodes when the scene has any, and otherwise falls
 * back to the standard indicator. Both standard indicators, when present, are set Static at
 * initialization before the base setup runs.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Pattern;

namespace BRITEVEX.Machines.Slots.Components
{
    public class CustomFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {
        // игровое действие по спину в фриспинах указывается добавленным нодом FsCounters
        protected List<AbstractNode> FsCounters;

        protected override void OnInitialize()
        {
            FsCounters = GameEnvironment.RootScene.FindAllById<AbstractNode>("fs_counter");
            if (GameEnvironment.PrimaryFreeSpinIndicator != null)
              GameEnvironment.PrimaryFreeSpinIndicator.Static = true;
            if (GameEnvironment.SecondaryFreeSpinIndicator != null)
              GameEnvironment.SecondaryFreeSpinIndicator.Static = true;
            base.OnInitialize();
        }
        
        /// <summary>
        /// The root scene's nodes of the id (the form machine 444's indicator calls).
        /// </summary>
        protected List<AbstractNode> SelectNodesById(string id) => GameEnvironment.RootScene.FindAllById<AbstractNode>(id);

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // With no fs_counter nodes in the scene, the base indicator handles the update.
            if (FsCounters == null || FsCounters.Count == 0)
            {
                base.UpdateIndicator(response);
                return;
            }

            // With counters present the base update is never called, and outside free spins the
            // text is left as it was.
            if (GameEnvironment.SlotState.IsFreespins)
            {
                FsCounters.ChangeText(response.FreeSpins.Count.ToString());
            }
        }
    }
}
