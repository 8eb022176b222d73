// Stand-in for the framework's custom image helpers (SF.Common.View.Customization): a downloaded image (a stream) shown
// inside a holder node, as a sprite sheet node made from the stream's bytes and added below the holder (nothing is drawn
// here).
using System.IO;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.View.Sprite;

namespace SF.Common.View.Customization
{
    public static class CustomImageExtensions
    {
        public const string CustomImageId = "customImage";

        public static void AddCustomImage(this Stream stream, ContainerNode holder)
        {
            // A stream kept for later icons is read from its start each time.
            if (stream.CanSeek)
                stream.Position = 0;
            var image = new SpriteFrameSheetReferenceNode(holder.Game) { Id = CustomImageId };
            image.SetSpriteFrameSheet(new SpriteFrameSheetFactory().Create(stream));
            image.BoundingRect = holder.BoundingRect;
            holder.AddChild(image);
        }

        /// <summary>As above; the image is removed from the holder with the given mode when the holder is cleared of it.</summary>
        public static void AddCustomImage(this Stream stream, ContainerNode holder, ComponentRemoveMode removeMode)
        {
            var previous = holder.FindById<AbstractNode>(CustomImageId);
            if (previous != null)
                holder.RemoveChild(previous, removeMode);
            AddCustomImage(stream, holder);
        }

        /// <summary>The picture shown in an image stream node, in place of the one it showed (125/Adventures' map stations).</summary>
        public static void AddCustomImage(this Stream stream, SF.Common.UI.Controls.V3.ImageStreamNode node, ComponentRemoveMode removeMode)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            node.SetStream(stream);
        }

        /// <summary>The downloaded image shown in the dynamic holder in place of the default sprite, which is hidden; with
        /// no image (a null stream) the default sprite stays shown (125/Auctions' screens).</summary>
        public static void HandleCustomImage(this Stream stream, AbstractNode defaultImage, ContainerNode dynamicHolder)
        {
            if (stream == null)
            {
                if (defaultImage != null)
                    defaultImage.Visible = true;
                return;
            }
            stream.AddCustomImage(dynamicHolder, ComponentRemoveMode.Dispose);
            if (defaultImage != null)
                defaultImage.Visible = false;
        }
    }
}
