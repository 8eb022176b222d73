// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.CreateBigIconOnViewReelCommand
// is used here but not held by this program (Game480 asks it on free spins' recovery): the action that draws the big icon of
// the view reels on the reel engine: the cells of the view reels that hold a big icon (the context's big icons, or its fake
// big icon) are drawn as the first big icon found there. The last flag is stored only (nothing reads it).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class CreateBigIconOnViewReelCommand : ICommandWithResult<AbstractIntervalAction>
    {
        private readonly List<List<int>> _viewReels;
        private readonly ReelEngine _reelEngine;
        private readonly CashSlotBigIconsContext _context;

        public CreateBigIconOnViewReelCommand(List<List<int>> viewReels, ReelEngine reelEngine, CashSlotBigIconsContext cashSlotsBigIconsContext, bool isRecovery)
        {
            _viewReels = viewReels;
            _reelEngine = reelEngine;
            _context = cashSlotsBigIconsContext;
            IsRecovery = isRecovery;
        }

        public bool IsRecovery { get; }

        public AbstractIntervalAction Result { get; private set; }

        public void Execute()
        {
            var bigIcons = new HashSet<int>(_context?.BigIconsIndexes ?? new int[0]);
            if (_context != null)
                bigIcons.Add(_context.FakeBigIconId);
            var reelCount = _viewReels?.Count ?? 0;
            var positions = new List<int>();
            var bigIconId = -1;
            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < _viewReels[reel].Count; line++)
                {
                    var iconId = _viewReels[reel][line];
                    if (!bigIcons.Contains(iconId))
                        continue;
                    if (bigIconId < 0)
                        bigIconId = iconId;
                    positions.Add(LinearMatrixUtils.GetLinearIndex(reel, line, reelCount));
                }
            }

            Result = bigIconId < 0 || _reelEngine == null
                ? (AbstractIntervalAction)new EmptyIntervalAction()
                : new FuncIntervalAction(() => new ReplaceIconEntitiesByPositionsCommand(_reelEngine, bigIconId, positions.ToArray()).Execute(), true);
        }
    }
}
