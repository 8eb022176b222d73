/*
 * Width and height copied from a Size; this is the model bound to spacer cells.
 */
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    internal class MarginSize
    {
        public int Width;

        public int Height;

        public MarginSize(Size size)
        {
            Width = size.Width;
            Height = size.Height;
        }
    }
}
