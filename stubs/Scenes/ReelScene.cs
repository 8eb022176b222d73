// Stand-in written from the program's callers: Scenes.ReelScene is used here but not held by this program.

namespace Scenes
{
    public partial class ReelScene
    {
        public static T BfSearch<T>(string arg0) => default;
        public static T FindById<T>(string promotionIndicatorName) => default;
        public static dynamic Game { get; set; }
    }
}
