/*
 * A* search node whose g is PathLengthFromStart and whose h is the heuristic, summed as
 * EstimateFullPathLength; CameFrom links back toward the start.
 */
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Room.CellMap.PathFinder.AAsterisk
{
    public class PathNode
    {
        public CellPosition Position;
        public int PathLengthFromStart;
        public PathNode CameFrom;
        public int HeuristicEstimatePathLength;
        public int EstimateFullPathLength
        {
            get { return PathLengthFromStart + HeuristicEstimatePathLength; }
        }
    }
}
