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

        public void SetStream(Stream stream)
        {
            Stream = stream;
        }
    }
}
