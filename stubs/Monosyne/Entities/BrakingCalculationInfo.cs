// Stand-in written from the program's callers: Monosyne.Entities.BrakingCalculationInfo is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class BrakingCalculationInfo
    {
        public virtual global::Monosyne.Vector2D Offset { get; set; }
        public virtual global::Monosyne.Vector2D Position { get; set; }
        public virtual global::Monosyne.Vector2D Velocity { get; set; }
    }
}
