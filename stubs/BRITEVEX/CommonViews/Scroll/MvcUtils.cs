// Stand-in for the framework's view helpers (BRITEVEX.CommonViews.Scroll.MvcUtils): a scroll bar for a table, made of
// a track and a thumb control; a table in a place of a scene, its cells the item controls (made by the UI factory, given
// their model), its items from the data model it is given later.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.CommonViews.Scroll
{
    public static class MvcUtils
    {
        /// <summary>The track (TContainer) with its thumb (TSlider) for the table's scroll, sized to the bar; not yet initialized.</summary>
        public static TContainer CreateSliderForScroll<TContainer, TSlider>(this IUIFactory uiFactory, TableNode table, Size barSize,
            IContentManager contentManager)
            where TContainer : BaseSliderContainer where TSlider : BaseSlider
        {
            var container = uiFactory.CreateAndInitialize<TContainer>();
            container.Bind(uiFactory.CreateAndInitialize<TSlider>(), table, barSize);
            return container;
        }
    
        /// <summary>An empty table of the given columns in the place, its cells TItem controls showing TModel items.</summary>
        public static TableNode CreateStaticGrid<TItem, TModel>(IUIFactory uiFactory, ContainerNode place, int columns)
            where TItem : AbstractNode, IDataView<TModel>, IDisposableOwner
        {
            var table = new TableNode(place.Game, new ItemBinding<TItem, TModel>(uiFactory), columns);
            place.AddChild(table);
            return table;
        }

        /// <summary>As CreateStaticGrid, the table scrolled by a bar in the bar's place (there is no scrolling here: the bar's
        /// place is only kept).</summary>
        public static TableNode CreateEmptyScroll<TItem, TModel>(IUIFactory uiFactory, ContainerNode place, ContainerNode scrollBarPlace,
            IContentManager contentManager, int columns)
            where TItem : AbstractNode, IDataView<TModel>, IDisposableOwner =>
            CreateStaticGrid<TItem, TModel>(uiFactory, place, columns);

        private class ItemBinding<TItem, TModel> : DataViewBinding where TItem : AbstractNode, IDataView<TModel>, IDisposableOwner
        {
            private readonly IUIFactory _uiFactory;

            public ItemBinding(IUIFactory uiFactory)
            {
                _uiFactory = uiFactory;
            }

            public override AbstractNode GetView(object item, int tag)
            {
                var view = _uiFactory.CreateAndInitialize<TItem>();
                view.SetData((TModel)item, tag);
                return view;
            }

            public override void ReleaseView(AbstractNode view) => view.Dispose();
        }
    }
}
