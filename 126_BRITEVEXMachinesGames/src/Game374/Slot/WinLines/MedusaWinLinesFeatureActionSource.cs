/*
 * Adjusts the default win-line action source so the win-line icon id is set only for icon -1 or
 * the wild icon given at construction, and no icon is treated as soundless.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;

namespace BRITEVEX.Machines.Games.Game374.Slot.WinLines
{
    public class MedusaWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        private readonly int _wildIcon;

        public MedusaWinLinesFeatureActionSource(int wildIcon) : base(null, null)
        {
            _wildIcon = wildIcon;
        }

        protected override bool ShouldSetWinLineIconId(int iconId, int targetId)
        {
            // targetId plays no part in the answer.
            return iconId == -1 || iconId == _wildIcon;
        }

        protected override List<int> GetSoundlessIconIndexes()
        {
            return new List<int>();
        }
    }
}
