// Written from the program's callers: BRITEVEX.Machines.Games.Game487.Slot.ChainReaction.RegionGenerator, which 487's crack-it
// border sequence asks for the regions of its grid of held icons (rows are lines, columns reels; a held icon is 1): each region
// is a group of held icons joined side by side, numbered in the order found, reel by reel from the top. (That icons touching only
// at a corner are apart is ours: no file shows it.)
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers;

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
    public partial class RegionGenerator
    {
        public virtual List<Region> GetAllRegions(List<List<int>> iconPositions)
        {
            var regions = new List<Region>();
            var found = new HashSet<(int Row, int Column)>();
            bool Held(int row, int column) =>
                row >= 0 && row < iconPositions.Count && column >= 0 && column < iconPositions[row].Count && iconPositions[row][column] == 1;
            var columns = 0;
            iconPositions.ForEach(row => columns = System.Math.Max(columns, row.Count));
            for (var column = 0; column < columns; column++)
                for (var row = 0; row < iconPositions.Count; row++)
                {
                    if (!Held(row, column) || !found.Add((row, column)))
                        continue;
                    var region = new Region(regions.Count);
                    var toVisit = new Stack<(int Row, int Column)>();
                    toVisit.Push((row, column));
                    while (toVisit.Count > 0)
                    {
                        var (r, c) = toVisit.Pop();
                        region.AddIcon(c, r);
                        foreach (var next in new[] { (r - 1, c), (r + 1, c), (r, c - 1), (r, c + 1) })
                            if (Held(next.Item1, next.Item2) && found.Add(next))
                                toVisit.Push(next);
                    }
                    regions.Add(region);
                }
            return regions;
        }
    }
}
