/*
 * Turns an array of tile view models into a scrolling table sized to a given rectangle and wraps
 * it in a SlotoStoreGrid. The binding from CreateScrollBinding is handed to the table node
 * together with the tiles.
 */
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SlotoStore.View.Scroll.Models;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.View.Scroll.Factory
{
    public partial class SlotoStoreScrollFactory : ISlotoStoreScrollFactory
    {
        private readonly IUIFactory _uiFactory;
        private readonly Game _game;

        public SlotoStoreScrollFactory(IUIFactory uiFactory, Game game)
        {
            _uiFactory = uiFactory;
            _game = game;
        }

        public SlotoStoreGrid CreateScroll(SlotoStoreTileViewModel[] tiles, Rectangle bounds)
        {
            Monosyne.MVC.IDataViewBinding binding = CreateScrollBinding();
            return new SlotoStoreGrid(CreateTableNode(binding, tiles, bounds));
        }

        private TableNode CreateTableNode(Monosyne.MVC.IDataViewBinding binding, SlotoStoreTileViewModel[] tiles, Rectangle bounds)
        {
            // Viewport, touchable area and initial size all come from the same bounds, so the
            // table fills that rectangle and takes touches only inside it.
            TableNode node = ModelViewUtils.CreateTableNode(_game, binding, bounds.Size(), 1.0f);
            node.DefaultColumnResizeMode = ResizeMode.Relative;
            node.ViewportSize = bounds.Size();
            node.TouchableArea = bounds;
            // Rows come straight from the array with a count of tiles.Length, so a null array
            // throws here.
            node.DataModel = new SF.Common.UI.ModelView.WrappedListModel<SlotoStoreTileViewModel>(tiles, tiles.Length);
            // Called last, after the size, resize mode and data model are set.
            node.Initialize();
            return node;
        }
    }
}
