// Stand-in for the Monosyne engine's decoded picture (Monosyne.Images.Image): the picture's file and its size (nothing
// is decoded here: a PNG's size is read from its header, then scaled as the options ask).
using System;
using System.IO;

namespace Monosyne.Images
{
    public class Image : IDisposable
    {
        private readonly int _width;
        private readonly int _height;

        public Image(byte[] data, int width, int height)
        {
            Data = data;
            _width = width;
            _height = height;
        }

        public byte[] Data { get; private set; }

        public int GetWidth() => _width;

        public int GetHeight() => _height;

        /// <summary>The picture in the bytes, of its PNG header's size (0 x 0 for another format), scaled as the option asks.</summary>
        public static Image FromBytes(byte[] data, ImageOption option)
        {
            var isPng = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            float width = isPng ? ReadInt(data, 16) : 0;
            float height = isPng ? ReadInt(data, 20) : 0;
            if (option?.Scale == ScaleOption.FitMaximum && width > 0 && height > 0)
            {
                var scale = Math.Min(option.OutSize.Width / width, option.OutSize.Height / height);
                width *= scale;
                height *= scale;
            }
            return new Image(data, (int)width, (int)height);
        }

        private static int ReadInt(byte[] data, int at) => (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];

        public void Dispose()
        {
            Data = null;
        }
    }
}
