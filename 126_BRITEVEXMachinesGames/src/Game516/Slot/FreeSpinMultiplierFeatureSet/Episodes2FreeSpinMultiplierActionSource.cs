/*
 * Binds the free-spin multiplier action source to this game's scene. It finds the "multiplier"
 * control node and its "fs_counter" bitmap text, and calls SetMultiplayerText whenever that node
 * raises "animation_done".
 */
using Monosyne.Events.Filters;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common;
using BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game516.Slot.FreeSpinMultiplierFeatureSet
{
    public class Episodes2FreeSpinMultiplierActionSource : RobinHoodFreeSpinMultiplayerActionSource
    {
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast throws InvalidCastException if the context is not a
            // MultiEngineFeatureInitializeContext.
            InitializeContext = (MultiEngineFeatureInitializeContext) featureInitializeContext;
            MultiplayerAnimation =
                InitializeContext.RootScene.BfSearch<ControlNode>("multiplier");
            MultiplayerDisplay = MultiplayerAnimation.BfSearch<BitmapTextNode>("fs_counter");

            MultiplayerAnimation.EventFilters.Add(
                new EventFilterByEventName("animation_done",
                    SetMultiplayerText));
        }
    }
}
