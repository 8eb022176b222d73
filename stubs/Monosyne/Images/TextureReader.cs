// Stand-in for the Monosyne engine's texture reader (Monosyne.Images.TextureReader): a texture of a picture's size
// (nothing is decoded or drawn here). (It stood in 137_App as BRITEVEX.Clans.Arena.Logs.TextureReader, whose reading
// of a stream, kept as it was, gives no texture.)
using Monosyne.Graphics;
using Monosyne.Platform;

namespace Monosyne.Images
{
    public static class TextureReader
    {
        public static Texture2D ReadTexture(dynamic stream, object imageProvider, dynamic platform, string empty, ImageOption option) => default;

        public static Texture2D ReadTexture(Image image, IPlatform platform) => image?.Data == null ? null : new Texture2D(image.GetWidth(), image.GetHeight());
    }
}
