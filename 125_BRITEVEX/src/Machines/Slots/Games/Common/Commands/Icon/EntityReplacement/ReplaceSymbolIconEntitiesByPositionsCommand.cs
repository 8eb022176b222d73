/*
 * Places one symbol icon over a group of positions. The first position gets the icon id, and every
 * later position gets -1. This reuses ReplaceIconEntitiesByPositionsCommand twice. An empty
 * `positionsInRow` fails at index 0.
 */
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement
{
    public class ReplaceSymbolIconEntitiesByPositionsCommand : ICommand
    {
        private readonly ReelEngine _reelEngine;
        private readonly int _iconId;
        private readonly int[] _positionsInRow;

        public ReplaceSymbolIconEntitiesByPositionsCommand(ReelEngine reelEngine, int iconId, int[] positionsInRow)
        {
            _reelEngine = reelEngine;
            _iconId = iconId;
            _positionsInRow = positionsInRow;
        }

        public void Execute()
        {
            new ReplaceIconEntitiesByPositionsCommand(_reelEngine, _iconId, new[] { _positionsInRow[0] }).Execute();
            // A single position gives an empty array here, so the second command changes nothing.
            new ReplaceIconEntitiesByPositionsCommand(_reelEngine, -1, _positionsInRow.Skip(1).ToArray()).Execute();
        }
    }
}
