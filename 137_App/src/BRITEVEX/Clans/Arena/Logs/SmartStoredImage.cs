// The clan logo's stored image (BRITEVEX.Clans.Arena.Logs.SmartStoredImage, named by 123's ClanLogoProvider): keeps the
// logo's texture and the stream it was read from alive while the node that owns it lives; disposing it releases the stream.
using System;
using System.IO;
using Monosyne;
using Monosyne.Graphics;

namespace BRITEVEX.Clans.Arena.Logs
{
    public class SmartStoredImage : IDisposable
    {
        private Stream _stream;

        public SmartStoredImage(Game game, Texture2D texture, Stream stream)
        {
            Texture = texture;
            _stream = stream;
        }

        public Texture2D Texture { get; private set; }

        public void Dispose()
        {
            _stream?.Dispose();
            _stream = null;
            Texture = null;
        }
    }
}
