// Stand-in written from the program's callers: Monosyne.Actions.Easing.GameEnvironment is used here but not held by this program.

namespace Monosyne.Actions.Easing
{
    public partial class GameEnvironment
    {
        public static global::ReelsEngine.IReelAnimationActivator AnticipatorActivator { get; set; }
        public static global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; set; }
        public static dynamic GameConfig { get; set; }
        public static dynamic IconModel { get; set; }
        public static dynamic LineModel { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public static dynamic ReelConfig { get; set; }
        public static global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public static dynamic SlotState { get; set; }
    }
}
