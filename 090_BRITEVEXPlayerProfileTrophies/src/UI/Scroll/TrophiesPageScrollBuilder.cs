/*
 * Builds the table node that shows the trophies scroll rows. It binds each row model type to its
 * view type, registers a factory for each view, sizes the table to the parent node, attaches it
 * and sets the row list as its data model.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.CommonViews.Scroll.Factory;

namespace BRITEVEX.PlayerProfile.Trophies.UI.Scroll
{
    public class TrophiesPageScrollBuilder : ITrophiesPageScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;

        /// <summary>
        /// Takes the concrete static factory but uses it only through ITableNodeFactory.
        /// </summary>
        public TrophiesPageScrollBuilder(IUIFactory uiFactory, StaticTableNodeFactory tableNodeFactory)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        public TableNode Build(List<object> data, ContainerNode parentNode)
        {
            var binding = new DataViewResizableBindingEx();
            binding.Bind<TrophiesEarnedInfoModel, View.TrophiesEarnedInfoView>();
            binding.Bind<TrophiesEligibleMachinesModel, View.TrophiesEligibleMachinesView>();
            binding.Bind<TrophiesMedalMachineInfoModel, View.TrophiesMedalMachineInfoView>();
            binding.Bind<TrophiesHeaderModel, View.TrophiesHeaderView>();

            binding.RegisterViewFactory(() => _uiFactory.Create<View.TrophiesHeaderView>(true));
            binding.RegisterViewFactory(() => _uiFactory.Create<View.TrophiesEarnedInfoView>(true));
            binding.RegisterViewFactory(() => _uiFactory.Create<View.TrophiesEligibleMachinesView>(true));
            binding.RegisterViewFactory(() => _uiFactory.Create<View.TrophiesMedalMachineInfoView>(true));

            // The cell size passed to the factory comes from a TrophiesEarnedInfoView for every
            // row type.
            var cellSize = GetDefaultScrollItemSize();
            var parentSize = parentNode.BoundingRect.Size();

            var tableNode = _tableNodeFactory.Create(binding, cellSize);
            // Columns resize as a percentage of the viewport, which is set to the parent's
            // bounding size at build time. A later change to the parent's size is not picked up
            // here.
            tableNode.DefaultColumnResizeMode = ResizeMode.PercentFromViewport;
            tableNode.ViewportSize = new Size(parentSize.Width, parentSize.Height);
            tableNode.Initialize();

            // The table is initialized and attached to the parent before any data is assigned.
            parentNode.AddChild(tableNode);

            // Rows follow the order of the list passed in, which for the scroll model builder is
            // header, earned info, eligible machines, then medal machine info.
            var dataModel = new SimpleListModel<object>(data);
            tableNode.DataModel = dataModel;

            return tableNode;
        }

        /// <summary>
        /// Creates a throwaway view only to read its item size; the using block disposes it right
        /// after the size is copied.
        /// </summary>
        private Size GetDefaultScrollItemSize()
        {
            using (var view = _uiFactory.Create<View.TrophiesEarnedInfoView>(true))
                return new Size(view.ItemSize.Width, view.ItemSize.Height);
        }
    }
}
