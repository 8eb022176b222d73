// Stand-in written from the program's callers: Monosyne.Scene.V3.GameEnvironment is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class GameEnvironment
    {
        public static dynamic GameStateMachine { get; set; }
        public virtual dynamic IconModel { get; set; }
        public virtual dynamic IconRenderObject { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components.FortuneReelLineModel LineModel { get; set; }
        public virtual global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public static global::Monosyne.Scene.V3.ContainerNode RootScene { get; set; }
        public static global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        public static dynamic SlotState { get; set; }
        public static dynamic Sounds { get; set; }
    }
}
