// Stand-in written from the program's callers: Monosyne.Scene.V3.ParticleRendererNode is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class ParticleRendererNode
    {
        public virtual void Reset() { }
    }
}
