/*
 * Spacer cell for the scroll table, whose item size is the width and height of the MarginSize it
 * is bound to.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    internal class MarginNode : ScrollItemNode, IDataView<MarginSize>
    {
        private Size _size;

        public MarginNode(AbstractNode sceneObject, IHierarchicContentManager contentManager) : base(sceneObject, contentManager)
        {
        }

        public void SetData(MarginSize model, int tag)
        {
            _size = new Size(model.Width, model.Height);
        }

        /// <summary>
        /// Stays at the default size until SetData has run.
        /// </summary>
        public override Size ItemSize => _size;
    }
}
