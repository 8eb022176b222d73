/*
 * Turns a named data stream into an asset-info object backed by a sprite frame sheet. The factory
 * hands the stream to the injected sheet factory and pairs the resulting sheet with the given
 * name. The wrapper exposes that sheet as its raw asset and owns it, releasing it when disposed.
 */
using System.IO;
using Monosyne.Sprite;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using SF.Common.View.Sprite;

namespace BRITEVEX.LevelRushRally.View.DynamicAssets
{
    public class AssetInfoSpriteFrameSheetFactory : IAssetInfoFactory
    {
        private readonly ISpriteFrameSheetFactory _spriteSheetFactory;

        public AssetInfoSpriteFrameSheetFactory(ISpriteFrameSheetFactory spriteSheetFactory)
        {
            _spriteSheetFactory = spriteSheetFactory;
        }

        public IAssetInfo Create(string name, Stream stream)
        {
            var sheet = _spriteSheetFactory.Create(stream);
            return new SpriteFrameSheetAssetInfo(name, sheet);
        }
    }

    public class SpriteFrameSheetAssetInfo : IAssetInfo
    {
        private SpriteFrameSheet _sprite;

        public SpriteFrameSheetAssetInfo(string name, SpriteFrameSheet sprite)
        {
            AssetName = name;
            _sprite = sprite;
        }

        public string AssetName { get; }
        /// <summary>
        /// Returns the sheet as a plain object, so callers must cast it; after Dispose this is
        /// null.
        /// </summary>
        public object RawAsset => _sprite;

        public void Dispose()
        {
            // The null-conditional call and the reset below make a second Dispose call a no-op
            // instead of disposing the sheet twice.
            _sprite?.Dispose();
            _sprite = null;
        }
    }
}
