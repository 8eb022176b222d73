// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BigVideo.TransformModel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
    public partial class TransformModel
    {
        public static void CalculateWorldParams(global::Monosyne.Models.TransformModel transformModel) { }
        public static global::Monosyne.Vector2D Origin { get; set; }
        public static global::Monosyne.Vector2D Position { get; set; }
    }
}
