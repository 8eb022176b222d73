// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class GameEnvironment
    {
        public static dynamic ActionPlanBuilder { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsIconsObject AnimIconRenderObject { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator AnticipatorActivator { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator FeatureActivator { get; set; }
        public static global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; set; }
        public static dynamic GameConfig { get; set; }
        public static dynamic GameStateMachine { get; set; }
        public static T GetActionPlanBuilder<T>() => default;
        public static global::ReelsEngine.IIconModel IconModel { get; set; }
        public static global::ReelsEngine.Lines.ILineModel LineModel { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public static dynamic PrimaryFreeSpinIndicator { get; set; }
        public static dynamic ReelConfig { get; set; }
        public static global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public static global::ReelsEngine.IReelSoundModel RegularSpinSoundModel { get; set; }
        public static dynamic ResponseHolder { get; set; }
        public static dynamic RootScene { get; set; }
        public static dynamic SecondaryFreeSpinIndicator { get; set; }
        public static global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        public static dynamic SlotState { get; set; }
        public static global::Monosyne.Scene.V3.AbstractNode Sounds { get; set; }
        public static dynamic TickableObject { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator WildActivator { get; set; }
    }
}
