// Stand-in for the framework's image node drawn from a picture stream (SF.Common.UI.Utils.ImageStreamNode): it keeps the
// stream it is given (the picture itself is not decoded: the engine's textures are not in the tree).
using System.IO;
using Monosyne;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Utils
{
    public class ImageStreamNode : SpriteNode
    {
        public ImageStreamNode(Game game) : base(game)
        {
        }

        public Stream Stream { get; private set; }

        public void SetStream(Stream stream)
        {
            Stream = stream;
        }
    }
}
