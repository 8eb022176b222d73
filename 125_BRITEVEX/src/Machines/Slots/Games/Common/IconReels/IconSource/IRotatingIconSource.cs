/*
 * Supplies the next icon for a reel and line during rotation, plus its dimensions.
 */
using Monosyne;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource
{
    public interface IRotatingIconSource
    {
        IconsInfo GetNextIcon(int reel, int line);
        Size Dimensions { get; }
    }
}
