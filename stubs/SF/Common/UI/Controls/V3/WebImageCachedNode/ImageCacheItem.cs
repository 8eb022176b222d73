// Stand-in for the framework's cached image (SF.Common.UI.Controls.V3.WebImageCachedNode.ImageCacheItem): a sprite
// sheet kept in the image cache.
using Monosyne.Sprite;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class ImageCacheItem
    {
        public ImageCacheItem(SpriteFrameSheet spriteFrameSheet)
        {
            SpriteFrameSheet = spriteFrameSheet;
        }

        public SpriteFrameSheet SpriteFrameSheet { get; }
    }
}
