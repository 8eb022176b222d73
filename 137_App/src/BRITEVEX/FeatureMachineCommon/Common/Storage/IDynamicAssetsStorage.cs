// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    /// <summary>The machine's sprites: its reel icons and its other assets (win icons, info pages).</summary>
    public interface IDynamicAssetsStorage
    {
        IReadOnlyDictionary<string, SpriteFrameSheet> ReelIcons { get; }
        SpriteFrameSheet GetIcon(string assetName);
    }
}
