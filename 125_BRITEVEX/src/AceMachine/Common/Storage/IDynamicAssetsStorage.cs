/*
 * Declares read-only access to sprite frame sheets: the reel icons as a dictionary keyed by name,
 * and a lookup of one icon by asset name.
 */
using System.Collections.Generic;
using Monosyne.Sprite;

namespace BRITEVEX.AceMachine.Common.Storage
{
    internal interface IDynamicAssetsStorage
    {
        IReadOnlyDictionary<string, SpriteFrameSheet> ReelIcons { get; }
        SpriteFrameSheet GetIcon(string assetName);
    }
}
