// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.FortuneReelFortuneModeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class FortuneReelFortuneModeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool UseFortuneModeIndication { get; set; } = true;
        public FortuneReelFortuneModeComponent() { }
        public FortuneReelFortuneModeComponent(global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels.FortuneReelModeViewReelProviderComponent modeViewReelProviderComponent) { }
    }
}
