// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSlotIconReplacer is used here but not held by this program.
// The cash slots' icon replacer: while its game field (0 the regular spins, 1 the respins, as the machines build them) is the
// one that will be active, each icon on the view reels whose id is in sourceIconReplace[i] is shown as targetIconReplace[i]
// (the two arrays are paired by index, as the machines' configurations say).
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSlotIconReplacer : IIconReplacer
    {
        private readonly int[] _targetIconReplace;
        private readonly int[][] _sourceIconReplace;
        private readonly int _gameFieldId;

        public CashSlotIconReplacer(int[] targetIconReplace, int[][] sourceIconReplace, int gameFieldId = 0)
        {
            _targetIconReplace = targetIconReplace;
            _sourceIconReplace = sourceIconReplace;
            _gameFieldId = gameFieldId;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.EngineSwitcher != null &&
                !iconReplaceContext.EngineSwitcher.WillBeActiveGameField(_gameFieldId, iconReplaceContext.SpinResponse))
                return false;

            var replaced = false;
            foreach (var reel in iconReplaceContext.ViewReels)
            {
                for (var line = 0; line < reel.Count; line++)
                {
                    var target = TargetFor(reel[line]);
                    if (target < 0 || target == reel[line]) continue;
                    reel[line] = target;
                    replaced = true;
                }
            }
            return replaced;
        }

        private int TargetFor(int iconId)
        {
            var count = System.Math.Min(_targetIconReplace.Length, _sourceIconReplace.Length);
            for (var i = 0; i < count; i++)
                if (_sourceIconReplace[i] != null && System.Array.IndexOf(_sourceIconReplace[i], iconId) >= 0)
                    return _targetIconReplace[i];
            return -1;
        }
    }
}
