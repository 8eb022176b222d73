// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.IReelsLinesObject is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial interface IReelsLinesObject
    {
        dynamic DrawableLines { get; set; }
    }
}
