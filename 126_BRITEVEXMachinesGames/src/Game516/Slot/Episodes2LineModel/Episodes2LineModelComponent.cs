/*
 * Creates line models for the multi-engine reel setup. Each model is a FortuneReelLineModel built
 * from the line config at the given index and handed the view-reel provider that was passed to the
 * constructor.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Games.Game516.Slot.Episodes2LineModel
{
    public class Episodes2LineModelComponent : MultiEngineLineModelComponent
    {
        protected readonly FortuneReelModeViewReelProviderComponent _fortuneReelModeViewReelProviderComponent;

        public Episodes2LineModelComponent(MultiEngineReelConfigComponent configComponent, 
            FortuneReelModeViewReelProviderComponent fortuneReelModeViewReelProviderComponent) 
            : base(configComponent)
        {
            _fortuneReelModeViewReelProviderComponent = fortuneReelModeViewReelProviderComponent;
        }

        protected override ILineModel CreateLineModel(int index, int lineWidth)
        {
            // The index must be valid for LineConfigs, and the polyline sheet and both bounds come
            // from that one entry.
            var cfg = LineConfigs[index];
            return new FortuneReelLineModel(cfg.PolylineSheet, cfg.SymbolsBounds, cfg.ReelsBounds, lineWidth, _fortuneReelModeViewReelProviderComponent);
        }
    }
}
