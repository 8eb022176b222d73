/*
 * Builds the scrolling table that holds the language cells. CreateBinding maps Language models to
 * LanguageButton views, creates each new view through the UI factory, passes it to a callback and
 * precaches a given count. Build clears the container, sizes a table to the container's rectangle
 * with cells of one default button size, initializes the table and adds it as a child.
 */
using System;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.MultiLanguage.Model;
using Monosyne;
using Monosyne.Components;
using Monosyne.Core.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace BRITEVEX.MultiLanguage.View
{
    public class LanguageSelectorScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly StaticTableNodeFactory _tableNodeFactory;

        public LanguageSelectorScrollBuilder(IUIFactory uiFactory, StaticTableNodeFactory tableNodeFactory)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        public DataViewBinding CreateBinding(int cacheCount, Action<LanguageButton> onViewCreated)
        {
            DataViewBindingEx dataViewBindingEx = new DataViewBindingEx();
            dataViewBindingEx.Bind<Language, LanguageButton>();
            dataViewBindingEx.RegisterViewFactory<LanguageButton>(() =>
            {
                var view = _uiFactory.Create<LanguageButton>();
                // Runs for each view this factory creates, before the view is returned to the
                // binding, so handlers are attached before any data is set.
                onViewCreated(view);
                return view;
            });

            dataViewBindingEx.PreCacheItem<LanguageButton>(cacheCount);

            return dataViewBindingEx;
        }
        
        public TableNode Build(ContainerNode container, DataViewBinding binding, int columnsCount)
        {
            // Existing children are disposed first, so a repeated build replaces the old table
            // instead of adding a second one.
            container.RemoveAllChildren(ComponentRemoveMode.Dispose);
            
            var itemSize = GetDefaultScrollItemSize();
            Size rectSize = container.BoundingRect.Size();

            TableNode tableNode = _tableNodeFactory.Create(binding, itemSize, columnsCount);
            tableNode.DefaultRowResizeMode = ResizeMode.Expanding;
            tableNode.TransformModel.Position = container.BoundingRect.Position();
            // The viewport takes the container's full size, and each row and column uses the size
            // of a single button.
            tableNode.ViewportSize = new Size(rectSize.Width, rectSize.Height);
            tableNode.DefaultRowHeight = itemSize.Height;
            tableNode.DefaultColumnWidth = itemSize.Width;
            
            tableNode.Initialize();
            container.AddChild(tableNode);
            return tableNode;
        }

        private Size GetDefaultScrollItemSize()
        {
            // A temporary button is created only to read ItemSize and is disposed immediately.
            using (LanguageButton ui = _uiFactory.Create<LanguageButton>())
            {
                return new Size(ui.ItemSize.Width, ui.ItemSize.Height);
            }
        }
    }
}
