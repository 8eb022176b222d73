// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.JoiningExpandingWildWithCombinationsCommand is used here but not held by this program.
// The joining expanding wild replacer's stacks from an answer's winning combinations: as from its win lines
// (JoiningExpandingWildCommand), among the icons the combinations hold.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class JoiningExpandingWildWithCombinationsCommand
    {
        private readonly List<List<ReelLinePositionIconInfo>> _stacks;

        public JoiningExpandingWildWithCombinationsCommand(IReadOnlyList<ReelLinePositionIconInfo> icons, IEnumerable<CombinationInfo> combinations, int simpleWildIconId)
        {
            var held = new HashSet<int>(combinations.SelectMany(combination => combination.Icons).Select(icon => icon.Position));
            _stacks = JoiningExpandingWildCommand.GetStacks((icons ?? new ReelLinePositionIconInfo[0]).Where(icon => held.Contains(icon.Position)), simpleWildIconId);
        }

        public virtual List<List<ReelLinePositionIconInfo>> GetCommandResult() => _stacks;
    }
}
