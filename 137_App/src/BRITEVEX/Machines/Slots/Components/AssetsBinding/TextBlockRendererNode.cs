// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AssetsBinding.TextBlockRendererNode is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.AssetsBinding
{
    public partial class TextBlockRendererNode
    {
        public virtual dynamic TextBlockRenderer { get; set; }
    }
}
