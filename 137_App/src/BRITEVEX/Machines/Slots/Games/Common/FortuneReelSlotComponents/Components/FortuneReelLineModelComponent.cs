// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components.FortuneReelLineModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components
{
    public partial class FortuneReelLineModelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public FortuneReelLineModelComponent() { }
        public virtual dynamic CreateLineConfig(int arg0, global::Monosyne.Scene.V3.ContainerNode rootScene) => default;
        public FortuneReelLineModelComponent(global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels.FortuneReelModeViewReelProviderComponent fortuneReelModeViewReelProviderComponent) { }
        public virtual int GetLineWidth(global::Monosyne.Scene.V3.ContainerNode rootScene) => default;
        public virtual dynamic _fortuneReelModeViewReelProviderComponent { get; set; }
    }
}
