/*
 * Sets up the data binding and the table node for the trophies scroll. CreateBinding maps wrapper
 * view data to wrapper views made by the UI factory, wires the caller's callbacks and a token into
 * each new wrapper, and pre-caches some of them. Build then clears a container and places a table
 * that uses that binding, sized from a sample wrapper's item size.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Components;
using Monosyne.Utils;
using Monosyne.Scene.V3;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.CommonViews.Scroll.Factory;
using SF.Common.View;
using SF.Common.UI.ModelView;
using BRITEVEX.Trophies.MainPanel.View;

namespace BRITEVEX.Trophies.MainPanel.Builder
{
    public class TrophiesScrollBuilder : ITrophiesScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;

        public TrophiesScrollBuilder(IUIFactory uiFactory, StaticTableNodeFactory tableNodeFactory)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        public DataViewBinding CreateBinding(int cacheCount,
                                             Action<TrophiesPanelView> onItemViewCreated = null,
                                             Action<TrophiesPanelView> onItemViewDestroying = null,
                                             Action<TrophiesPanelWrapperView> onWrapperCreated = null,
                                             CancellationToken token = default(CancellationToken))
        {
            var binding = new DataViewResizableBindingEx();
            binding.Bind<TrophiesPanelWrapperViewData, TrophiesPanelWrapperView>();
            binding.RegisterViewFactory<TrophiesPanelWrapperView>(() =>
                                                                  {
                       var viewInstance = _uiFactory.Create<TrophiesPanelWrapperView>();
                       // The cell callback is checked each time a cell is created, not when the
                       // handler is subscribed, so a null onItemViewCreated just makes the handler
                       // do nothing.
                       viewInstance.CellCreated += cell =>
                                                   {
                         if (onItemViewCreated != null) onItemViewCreated(cell);
                    };
                       viewInstance.SetToken(token);
                       if (onItemViewDestroying != null)
                           viewInstance.Destroyed += onItemViewDestroying;
                       if (onWrapperCreated != null)
                           onWrapperCreated(viewInstance);
                       return viewInstance;
                   });
            // Asks the binding to pre-cache cacheCount wrapper views; the factory above is the one
            // registered for that view type.
            binding.PreCacheItem<TrophiesPanelWrapperView>(cacheCount);
            return binding;
        }

        public TableNode Build(ContainerNode container, DataViewBinding binding, int columnsCount)
        {
            //CLEAR!
            container.RemoveAllChildren(ComponentRemoveMode.Unload);

            // The item size comes from a throwaway wrapper, and the viewport comes from the
            // container's bounds. For a 600x400 container and a 200x100 item, rows are 100 high,
            // columns are 200 wide and the viewport is 600x400.
            var itemSize = GetDefaultScrollItemSize();
            var bounding = container.BoundingRect.Size();

            var tableNode = _tableNodeFactory.Create(binding, itemSize, columnsCount);
            tableNode.DefaultColumnResizeMode = ResizeMode.Scale;
           

            tableNode.TransformModel.Position = container.BoundingRect.Position();
            

            tableNode.ViewportSize = new Size(bounding.Width, bounding.Height);
            tableNode.DefaultRowHeight = itemSize.Height;
            tableNode.DefaultColumnWidth = itemSize.Width;

            // The size and position values are all set before Initialize, and the table is added
            // to the container only after that.
            tableNode.Initialize();
            
            container.AddChild(tableNode);
            return tableNode;
        }

        private Size GetDefaultScrollItemSize()
        {
            // A new wrapper is created only to read ItemSize and is disposed at once, so each
            // Build creates one extra view.
            using (var wrapper = (TrophiesPanelWrapperView)_uiFactory.Create<TrophiesPanelWrapperView>())
            {
                return new Size(wrapper.ItemSize.Width, wrapper.ItemSize.Height);
            }           
        }        
    }
}
