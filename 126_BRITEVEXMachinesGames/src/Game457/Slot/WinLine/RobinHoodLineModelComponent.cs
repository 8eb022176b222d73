/*
 * Builds a FortuneReelLineModel from the root scene's line width and line config 0, wires it to
 * the view reel provider given to the constructor, and stores it in GameEnvironment.LineModel.
 */
using Monosyne.Scene.V3;
using static BRITEVEX.Machines.Slots.Components.LineModelComponent;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;

namespace BRITEVEX.Machines.Games.Game457.Slot.WinLine
{
    class RobinHoodLineModelComponent : FortuneReelLineModelComponent
    {
        public RobinHoodLineModelComponent(FortuneReelModeViewReelProviderComponent fortuneReelModeViewReelProviderComponent) : base(fortuneReelModeViewReelProviderComponent)
        {
        }

        protected override void OnInitialize()
        {
            ContainerNode rootScene = GameEnvironment.RootScene;

            int lineWidth = GetLineWidth(rootScene);
            // Only config index 0 is read, so the polyline sheet and bounds always come from that
            // one config.
            LineConfig lineConfig = CreateLineConfig(0, rootScene);

            GameEnvironment.LineModel = new FortuneReelLineModel(lineConfig.PolylineSheet, lineConfig.SymbolsBounds,
                lineConfig.ReelsBounds, lineWidth, _fortuneReelModeViewReelProviderComponent);
        }
    }
}
