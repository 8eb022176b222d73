// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    public class DynamicAssetsStorage : IDynamicAssetsStorage, IDynamicAssetsStorageMutable, BRITEVEX.AceMachine.Common.Storage.IDynamicAssetsStorage, BRITEVEX.AceMachine.Common.Storage.IDynamicAssetsStorageMutable
    {
        public Dictionary<string, SpriteFrameSheet> ExtraAssets { get; } = new Dictionary<string, SpriteFrameSheet>();
        public Dictionary<string, SpriteFrameSheet> ReelIconsMutable { get; } = new Dictionary<string, SpriteFrameSheet>();
        public IReadOnlyDictionary<string, SpriteFrameSheet> ReelIcons => ReelIconsMutable;

        /// <summary>The sprite of the name among the reel icons or the other assets; null when the machine has none.</summary>
        public SpriteFrameSheet GetIcon(string assetName)
        {
            if (assetName == null) return null;
            SpriteFrameSheet sheet;
            if (ReelIconsMutable.TryGetValue(assetName, out sheet)) return sheet;
            return ExtraAssets.TryGetValue(assetName, out sheet) ? sheet : null;
        }
    }
}
