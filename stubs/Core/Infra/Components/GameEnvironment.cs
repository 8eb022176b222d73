// Stand-in written from the program's callers: Core.Infra.Components.GameEnvironment is used here but not held by this program.

namespace Core.Infra.Components
{
    public partial class GameEnvironment
    {
        public static dynamic ActionPlanBuilder { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator AnticipatorActivator { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator FeatureActivator { get; set; }
        public static global::ReelsEngine.Lines.ILineModel LineModel { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public static global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public static global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator WildActivator { get; set; }
    }
}
