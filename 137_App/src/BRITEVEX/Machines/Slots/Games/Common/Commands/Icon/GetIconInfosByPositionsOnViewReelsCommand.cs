// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.GetIconInfosByPositionsOnViewReelsCommand
// is used here but not held by this program: the view reels' icons at the given positions (linear indexes on the reels,
// as a combination's positions), in the order of the positions; a position the view reels lack gives nothing.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon
{
    public class GetIconInfosByPositionsOnViewReelsCommand : ICommandWithResult<IReadOnlyList<ReelLinePositionIconInfo>>
    {
        private readonly int[] _positions;
        private readonly IReadOnlyList<ReelLinePositionIconInfo> _icons;

        public GetIconInfosByPositionsOnViewReelsCommand(int[] positions, IReadOnlyList<ReelLinePositionIconInfo> icons)
        {
            _positions = positions;
            _icons = icons;
        }

        public IReadOnlyList<ReelLinePositionIconInfo> Result { get; private set; }

        public void Execute()
        {
            Result = (_positions ?? new int[0])
                .Select(position => _icons?.FirstOrDefault(icon => icon.Position == position))
                .Where(icon => icon != null)
                .ToList();
        }
    }
}
