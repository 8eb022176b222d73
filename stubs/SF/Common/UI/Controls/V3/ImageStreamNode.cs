// Stand-in for the framework's image stream node (SF.Common.UI.Controls.V3): a node showing the picture read from a
// stream (no picture is decoded or drawn here); it keeps the stream it was given.
using System.IO;
using Monosyne;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.V3
{
    public class ImageStreamNode : AbstractNode
    {
        public ImageStreamNode(Game game) : base(game)
        {
        }

        /// <summary>The stream of the picture shown (null: none).</summary>
        public Stream Stream { get; private set; }

        /// <summary>Shows the picture in the stream; the node itself, for chained calls (125/Saga's assets).</summary>
        public ImageStreamNode SetStream(Stream stream)
        {
            Stream = stream;
            return this;
        }

        /// <summary>The area the picture is drawn in, how it is stretched and aligned there (kept for the draw).</summary>
        public Size RenderSize { get; private set; }
        public Monosyne.Renderers.StretchMode StretchMode { get; private set; }
        public Monosyne.Renderers.StretchDirection StretchDirection { get; private set; }
        public Monosyne.Renderers.HAlignment HAlignment { get; private set; }
        public Monosyne.Renderers.VAlignment VAlignment { get; private set; }
        /// <summary>The last flag of the render settings (stored only).</summary>
        public bool RenderSettingsFlag { get; private set; }

        public void SetRenderSettings(Size size, Monosyne.Renderers.StretchMode stretchMode, Monosyne.Renderers.StretchDirection stretchDirection,
            Monosyne.Renderers.HAlignment hAlignment, Monosyne.Renderers.VAlignment vAlignment, bool flag)
        {
            RenderSize = size;
            StretchMode = stretchMode;
            StretchDirection = stretchDirection;
            HAlignment = hAlignment;
            VAlignment = vAlignment;
            RenderSettingsFlag = flag;
        }
    }
}
