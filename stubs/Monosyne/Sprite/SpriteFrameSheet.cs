// Stand-in for the Monosyne engine's sprite frame sheet: an image sheet read from a stream (its bytes are kept; nothing
// is drawn here), with its frames.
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

        /// <summary>The sheet's frames: one, of the size the sheet says (nothing is decoded here: none).</summary>
        public SpriteFrame[] FrameArray { get; } = { new SpriteFrame(Size.Empty) };

        public bool IsDisposed => Data == null;

        public void Dispose()
        {
            Data = null;
        }
    }
}
