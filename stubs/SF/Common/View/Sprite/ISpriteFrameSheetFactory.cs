// Stand-in for the framework's sprite sheet factory contract (SF.Common.View.Sprite.ISpriteFrameSheetFactory): a sheet
// read from a stream.
using System.IO;
using Monosyne.Sprite;

namespace SF.Common.View.Sprite
{
    public interface ISpriteFrameSheetFactory
    {
        SpriteFrameSheet Create(Stream stream);
    }
}
