// Stand-in written from the program's callers: ArtEngine.Base.ArtEngine.Builders.AnimationBuilder.NodeFunctions is used here but not held by this program.

namespace ArtEngine.Base.ArtEngine.Builders.AnimationBuilder
{
    public partial class NodeFunctions
    {
        public static dynamic DefaultFunctions { get; set; }
    }
}
