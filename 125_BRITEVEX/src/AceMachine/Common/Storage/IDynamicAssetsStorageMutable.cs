/*
 * Exposes the extra-asset and reel-icon sprite sheet dictionaries as mutable dictionaries that
 * writers can fill directly.
 */
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.AceMachine.Common.Storage
{
    internal interface IDynamicAssetsStorageMutable
    {
        Dictionary<string, SpriteFrameSheet> ExtraAssets { get; }
        Dictionary<string, SpriteFrameSheet> ReelIconsMutable { get; }
    }
}
