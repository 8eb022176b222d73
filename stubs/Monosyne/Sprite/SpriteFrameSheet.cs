// Stand-in for the Monosyne engine's sprite frame sheet: an image sheet read from a stream (its bytes are kept; nothing
// is drawn here).
using System;

namespace Monosyne.Sprite
{
    public class SpriteFrameSheet : IDisposable
    {
        public SpriteFrameSheet(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }

        public bool IsDisposed => Data == null;

        public void Dispose()
        {
            Data = null;
        }
    }
}
