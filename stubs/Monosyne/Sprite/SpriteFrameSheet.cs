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

        /// <summary>A sheet of one frame, the whole texture (ClanLogoProvider's logos).</summary>
        public static SpriteFrameSheet Create(Monosyne.Graphics.Texture2D texture) =>
            new SpriteFrameSheet(new byte[0]) { Texture = texture };

        public byte[] Data { get; private set; }

        /// <summary>The sheet's frames: one, of the size the sheet says (nothing is decoded here: none).</summary>
        public SpriteFrame[] FrameArray { get; } = { new SpriteFrame(Size.Empty) };

        /// <summary>The texture the sheet was made from, when it was made from one.</summary>
        public Monosyne.Graphics.Texture2D Texture { get; private set; }

        public bool IsDisposed => Data == null;

        public void Dispose()
        {
            Data = null;
        }
    }
}
