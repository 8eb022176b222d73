/*
 * Builds the table behind the triggers scroll. CreateBinding maps TriggerViewData to
 * XHuntTriggersScrollItemView and pre-creates item views. Build places a table using that binding
 * inside a container. The binding must be created first and passed to Build. The cell size is read
 * from a temporary item view.
 */
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.XHunt.Triggers.View.Data;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace BRITEVEX.XHunt.Triggers.View.Utils
{
    public class XHuntTriggersScrollBuilder : IXHuntTriggersScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;

        /// <summary>
        /// Takes the concrete StaticTableNodeFactory but stores it as ITableNodeFactory.
        /// </summary>
        public XHuntTriggersScrollBuilder(IUIFactory uiFactory, StaticTableNodeFactory tableNodeFactory)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }
        
        public Monosyne.MVC.DataViewBinding CreateBinding(int cacheCount)
        {
            var binding = new DataViewResizableBindingEx();
            
            binding.Bind<TriggerViewData, XHuntTriggersScrollItemView>();

            binding.RegisterViewFactory(() => _uiFactory.Create<XHuntTriggersScrollItemView>());
            // Pre-creates cacheCount item views. XHuntTriggersScrollView passes the trigger count
            // from its first SetTriggers call, so six triggers cache six views.
            binding.PreCacheItem<XHuntTriggersScrollItemView>(cacheCount);

            return binding;
        }
        
        public TableNode Build(ContainerNode container, Monosyne.MVC.DataViewBinding binding)
        {
            // Removes any earlier table or other children so that a repeated Build does not stack
            // tables in the same container.
            container.RemoveAllChildren();
            
            var itemSize = GetDefaultScrollItemSize();
            // The viewport takes the container's bounding size, and the table is placed at the
            // container's bounding-rect position.
            var slotSize = container.BoundingRect.Size();
            
            var table = _tableNodeFactory.Create(binding, itemSize);
            
            table.DefaultColumnResizeMode = ResizeMode.FilledPodium;
            table.TransformModel.Position = container.BoundingRect.Position();
            table.ViewportSize = new Size(slotSize.Width, slotSize.Height);
            // Row height and column width both equal one item's size, so each cell fits exactly
            // one item view.
            table.DefaultRowHeight = itemSize.Height;
            table.DefaultColumnWidth = itemSize.Width;

            table.Initialize();
            
            container.AddChild(table);
            
            return table;
        }
        
        private Size GetDefaultScrollItemSize()
        {
            // Creates a throwaway item view only to read its ItemSize. The using declaration
            // disposes it when the method returns.
            using var view = _uiFactory.Create<XHuntTriggersScrollItemView>();
            return new Size(view.ItemSize.Width, view.ItemSize.Height);
        }
    }
}
