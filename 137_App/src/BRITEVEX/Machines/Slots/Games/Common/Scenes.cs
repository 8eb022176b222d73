// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Scenes is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class Scenes
    {
        public static dynamic BottomPanelScene { get; set; }
        public static global::Monosyne.Scene.V3.ContainerNode FeatureTopMost { get; set; }
        public static global::Monosyne.Scene.V3.ContainerNode PopupsScene { get; set; }
        public static dynamic ReelScene { get; set; }
    }
}
