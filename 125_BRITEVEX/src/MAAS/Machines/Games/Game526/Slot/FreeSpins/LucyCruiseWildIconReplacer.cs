/*
 * Swaps one icon id for another on the view reels during one free-spin mode. When the response's
 * mode id equals the configured one, every icon of the source id in the response is written as the
 * target id at its reel and line. It returns true if any icon was written.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

    public class LucyCruiseWildIconReplacer : IIconReplacer
    {
        private readonly int _freeSpinModeId;
        private readonly int _sourceId;
        private readonly int _targetId;

        public LucyCruiseWildIconReplacer(int freeSpinModeId, int sourceId, int targetId)
        {
            _freeSpinModeId = freeSpinModeId;
            _sourceId = sourceId;
            _targetId = targetId;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.SpinResponse.FreeSpinModeId != _freeSpinModeId)
            {
                return false;
            }

            var replaced = false;
            // Positions come from the response's icons, not from scanning ViewReels itself.
            var wildsToReplace = iconReplaceContext.SpinResponse.Icons.ByIconIds(new[] {_sourceId});
            foreach (var wildToReplace in wildsToReplace)
            {
                iconReplaceContext.ViewReels[wildToReplace.ReelIndex][wildToReplace.LineIndex] = _targetId;
                replaced = true;
            }
            return replaced;
        }
    }
}
