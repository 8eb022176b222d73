/*
 * Pairs an asset name with its loaded sprite sheet; both are set once in the constructor and
 * cannot change afterwards.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.Model
{
    public class XHuntAssetInfo
    {
        public XHuntAssetInfo(string assetName, SpriteFrameSheet sprite)
        {
            AssetName = assetName;
            Sprite = sprite;
        }

        public string AssetName { get; }

        public SpriteFrameSheet Sprite { get; }
    }
}
