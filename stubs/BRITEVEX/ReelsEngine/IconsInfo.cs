// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.IconsInfo is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class IconsInfo
    {
        public virtual global::Monosyne.Scene.V3.AbstractNode Icon { get; set; }
        public virtual int Id { get; set; }
        public virtual global::Monosyne.Vector2D Position { get; set; }
    }
}
