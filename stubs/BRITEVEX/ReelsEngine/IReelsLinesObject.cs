// Stand-in for the reel engine's line renderer contract (BRITEVEX.ReelsEngine.IReelsLinesObject): the win lines it draws.
using System.Collections.Generic;
using ReelsEngine.Lines;

namespace BRITEVEX.ReelsEngine
{
    public interface IReelsLinesObject
    {
        List<ColoringLine> DrawableLines { get; set; }
    }
}
