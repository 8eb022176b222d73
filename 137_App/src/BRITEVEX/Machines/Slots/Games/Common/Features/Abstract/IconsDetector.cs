// Written from the program's callers (the feature sets of 125 and 126): finds the feature when one of the given icons stands on the reels (of the given game fields, when named).
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class IconsDetector : FeatureDetectorBase
    {
        private readonly int[] _iconIds;
        private readonly int[] _gameFields;

        public IconsDetector(int[] iconIds) : this(iconIds, null) { }

        public IconsDetector(int[] iconIds, int[] gameFields)
        {
            _iconIds = iconIds;
            _gameFields = gameFields;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            featureContext.CurrentResponse.Icons != null &&
            featureContext.CurrentResponse.Icons.Any(i => _iconIds.Contains(i.IconId) && (_gameFields == null || _gameFields.Contains(i.GameFieldIndex)));
    }
}
