// Stand-in written from the program's callers: Scenes.FeatureTopMost is used here but not held by this program.

namespace Scenes
{
    public partial class FeatureTopMost
    {
        public static void AddChild(global::Monosyne.Scene.V3.ContainerNode arg0) { }
        public static dynamic EventFilters { get; set; }
        public static dynamic Game { get; set; }
        public static void RemoveChild(global::Monosyne.Scene.V3.ContainerNode arg0) { }
        public static void RemoveChild(global::Monosyne.Scene.V3.ContainerNode arg0, dynamic dispose) { }
    }
}
