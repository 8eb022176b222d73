/*
 * Builds a table node for a scrolling list. BuildScroll uses the given binding or a newly created
 * one. CreateScroll then makes the table for the game, initializes it, and sets its default cell
 * size from GetDefaultScrollItemSize.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.Builders
{
    public partial class ClanScrollBuilder<T1, T2>
        where T1 : class
        where T2 : IDataView<T1>, IDisposableOwner
    {
        private readonly IUIFactory _uiFactory;
        private readonly Game _game;

        public ClanScrollBuilder(IUIFactory uiFactory, Game game)
        {
            _uiFactory = uiFactory;
            _game = game;
        }

        public TableNode BuildScroll(Size scrollSize, DataViewBindingEx dataViewBinding = null)
        {
            // A null argument falls back to CreateDataViewBinding, so passing nothing gives this
            // scroll its own binding.
            var binding = dataViewBinding ?? CreateDataViewBinding();
            return CreateScroll(binding, scrollSize);
        }

        private TableNode CreateScroll(DataViewBindingEx binding, Size scrollSize)
        {
            var tableView = ModelViewUtils.CreateTableNode(_game, binding, scrollSize);
            // The table is initialized before its default sizes are set. Row height and column
            // width both come from one item size, so every cell takes that item's height and
            // width.
            tableView.Initialize();

            var itemSize = GetDefaultScrollItemSize();
            tableView.DefaultRowHeight = itemSize.Height;
            tableView.DefaultColumnWidth = itemSize.Width;

            return tableView;
        }
    }
}
