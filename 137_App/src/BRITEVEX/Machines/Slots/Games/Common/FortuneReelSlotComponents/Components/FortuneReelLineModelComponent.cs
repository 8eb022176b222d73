// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components.FortuneReelLineModelComponent is used here but not held by this program.
// 423's set puts it in the line model's place (457's line model derives from it and builds its line config through the
// line model's own steps), so it is of that kind: the line width and line config are the base's.

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components
{
    public partial class FortuneReelLineModelComponent : global::BRITEVEX.Machines.Slots.Components.LineModelComponent
    {
        public FortuneReelLineModelComponent(global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels.FortuneReelModeViewReelProviderComponent fortuneReelModeViewReelProviderComponent)
        {
            _fortuneReelModeViewReelProviderComponent = fortuneReelModeViewReelProviderComponent;
        }
        public virtual dynamic _fortuneReelModeViewReelProviderComponent { get; set; }
    }
}
