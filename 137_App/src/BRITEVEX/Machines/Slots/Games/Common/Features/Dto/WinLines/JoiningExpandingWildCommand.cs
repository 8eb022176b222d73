// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.JoiningExpandingWildCommand is used here but not held by this program.
// The joining expanding wild replacer's stacks from an answer's win lines: on each reel, the runs of the simple wild on consecutive
// lines among the icons the win lines hold (each becomes the expanded wild of its height). That only the wilds the win lines
// hold join, and that a run of one is no stack, are ours: no file shows how the lines select them.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class JoiningExpandingWildCommand
    {
        private readonly List<List<ReelLinePositionIconInfo>> _stacks;

        public JoiningExpandingWildCommand(IReadOnlyList<ReelLinePositionIconInfo> icons, List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, int simpleWildIconId)
        {
            var positions = new HashSet<int>((winLines ?? new List<global::ReelsEngine.BaseGame.ReelNetAPI.Line>()).SelectMany(line => line.IconsIndexes ?? new List<int>()));
            _stacks = GetStacks((icons ?? new ReelLinePositionIconInfo[0]).Where(icon => positions.Contains(icon.Position)), simpleWildIconId);
        }

        public virtual List<List<ReelLinePositionIconInfo>> GetCommandResult() => _stacks;

        /// <summary>On each reel, the runs of the wild on consecutive lines (two or more) among the icons.</summary>
        internal static List<List<ReelLinePositionIconInfo>> GetStacks(IEnumerable<ReelLinePositionIconInfo> icons, int simpleWildIconId)
        {
            var stacks = new List<List<ReelLinePositionIconInfo>>();
            foreach (var reel in icons.Where(icon => icon.IconId == simpleWildIconId).Distinct().GroupBy(icon => icon.ReelIndex))
            {
                var run = new List<ReelLinePositionIconInfo>();
                foreach (var icon in reel.OrderBy(icon => icon.LineIndex))
                {
                    if (run.Count > 0 && icon.LineIndex != run[run.Count - 1].LineIndex + 1)
                        run = new List<ReelLinePositionIconInfo>();
                    run.Add(icon);
                    if (run.Count == 2)
                        stacks.Add(run);
                }
            }
            return stacks;
        }
    }
}
