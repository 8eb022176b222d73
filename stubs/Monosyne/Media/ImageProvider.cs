// Stand-in for the Monosyne engine's image decoding (Monosyne.Media.IImageProvider, the platform's media provider of
// it, and TextureReader, which 125/Saga reaches here too): an image's stream read as a texture of its size (a PNG's from its header, other data 1x1);
// an empty or missing stream gives no texture. Nothing is drawn here. 123/Clans' logo provider reads its logos with it.
using System;
using System.IO;
using Monosyne.Graphics;
using Monosyne.Platform;

namespace Monosyne.Media
{
    public interface IImageProvider
    {
        Texture2D Load(Stream stream);
    }

    public class ImageProvider : IImageProvider
    {
        public Texture2D Load(Stream stream)
        {
            if (stream == null)
                return null;
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            var data = bytes.ToArray();
            if (data.Length == 0)
                return null;
            // A PNG's size as the image decoder reads it; other data 1x1.
            var image = Monosyne.Images.Image.FromBytes(data, null);
            return image.GetWidth() > 0 ? new Texture2D(image.GetWidth(), image.GetHeight()) : new Texture2D(1, 1);
        }
    }

    public static class TextureReader
    {
        public static Texture2D ReadTexture(Stream stream, IImageProvider imageProvider, IPlatform platform) => imageProvider?.Load(stream);

        /// <summary>As above, for an image named and with options (123/Clans' logos; read alike here).</summary>
        public static Texture2D ReadTexture(Stream stream, IImageProvider imageProvider, IPlatform platform, string name, object option) =>
            ReadTexture(stream, imageProvider, platform);

        /// <summary>A texture of a decoded image's size (125/Saga's island backgrounds); none for an image without data.</summary>
        public static Texture2D ReadTexture(Monosyne.Images.Image image, IPlatform platform) =>
            image?.Data == null ? null : new Texture2D(image.GetWidth(), image.GetHeight());
    }

    public static class PlatformMediaExtensions
    {
        private static readonly ImageProvider Images = new ImageProvider();

        /// <summary>The platform's provider of the media contract given (images; null for others).</summary>
        public static object GetMediaProvider(this IPlatform platform, Type contract) => contract == typeof(IImageProvider) ? Images : null;
    }
}
