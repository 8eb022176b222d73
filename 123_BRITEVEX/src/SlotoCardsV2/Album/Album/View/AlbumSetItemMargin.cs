/*
 * A blank scroll item that only reserves space: SetData copies a width and height, and ItemSize
 * reports them.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public class AlbumSetItemMargin : ScrollItemNode, IDataView<AlbumSetItemMargin.MarginSize>
    {
        private Size _size;

        public AlbumSetItemMargin(AbstractNode sceneObject, IHierarchicContentManager contentManager) : base(sceneObject, contentManager)
        {
        }

        /// <summary>
        /// tag is ignored. The margin keeps only the two numbers.
        /// </summary>
        public void SetData(MarginSize model, int tag)
        {
            _size = new Size(model.Width, model.Height);
        }

        /// <summary>
        /// Stays 0×0 until SetData runs.
        /// </summary>
        public override Size ItemSize => _size;

        /// <summary>
        /// Copies the fields of a Size. For example, Size(20, 40) gives Width 20 and Height 40.
        /// </summary>
        public class MarginSize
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
}
