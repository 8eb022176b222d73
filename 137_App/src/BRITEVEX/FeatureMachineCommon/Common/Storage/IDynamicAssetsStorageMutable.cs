// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    public interface IDynamicAssetsStorageMutable
    {
        Dictionary<string, SpriteFrameSheet> ExtraAssets { get; }
        Dictionary<string, SpriteFrameSheet> ReelIconsMutable { get; }
    }
}
