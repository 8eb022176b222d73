// Stand-in written from the program's callers: Monosyne.Graphics.Primitives.IReelsLinesObject is used here but not held by this program.

namespace Monosyne.Graphics.Primitives
{
    public partial interface IReelsLinesObject
    {
    }
}
