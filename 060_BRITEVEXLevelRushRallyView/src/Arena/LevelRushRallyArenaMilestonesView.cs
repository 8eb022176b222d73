/*
 * Lays the arena's milestones out as a single row of cells in a table built inside the
 * placeBenefitsItem node. SetMilestones builds the table once, using a binding from the injected
 * factory. That binding's add and remove callbacks keep _milestoneViews in step with the cells it
 * reports. On every call SetMilestones replaces the table's data model with the current
 * milestones. Cell size comes from measuring a temporary LevelRushRallyArenaMilestoneLayoutView,
 * and the row is centred horizontally in the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.Viper.Extensions;
using Monosyne.Content;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/MilestonesContainer/sceneLRRallyMilestonesContainer.object")]
    public class LevelRushRallyArenaMilestonesView : UIControlV3, ILevelRushRallyArenaMilestonesView
    {
        #region Readonly Fields

        private readonly ILevelRushRallyMilestonesBindingFactory _bindingFactory;
        /// <summary>
        /// Filled and emptied only through the binding callbacks given in SetMilestones, and
        /// exposed directly by MilestoneViews.
        /// </summary>
        private readonly List<ILevelRushRallyArenaMilestoneView> _milestoneViews;
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        #endregion

        #region Instance Variables
        private TableNode _tableNode;

        public LinearLayoutGroupNode _placeBenefitsItem;
        #endregion


        #region Instance Constructor/Destructor

        public LevelRushRallyArenaMilestonesView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            ILevelRushRallyMilestonesBindingFactory bindingFactory,
            IUIFactory uiFactory,
            ITableNodeFactory tableNodeFactory)
            : base(rootNode, contentManager)
        {
            _milestoneViews = new List<ILevelRushRallyArenaMilestoneView>();
            _bindingFactory = bindingFactory;
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
        }

        #endregion

        #region Instance Properties
        public IEnumerable<ILevelRushRallyArenaMilestoneView> MilestoneViews => _milestoneViews;

        #endregion

        #region Instance Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void SetMilestones(LevelRushRallyArenaIntroViewData viewData)
        {
            // Each milestone is boxed to object because the table's data model is a
            // WrappedListModel<object>.
            var layoutViewData = viewData.Milestones.Select(m => (object)m)
                .ToList();
            // The table and binding are made only on the first call. Later calls reuse them, so
            // the column count stays at the milestone count seen the first time.
            if (_tableNode == null)
            {
                var layoutBinding = _bindingFactory.CreateBinding(
                    Game,
                    layoutViewData.Count,
                    item => _milestoneViews.Add(item),
                    item => _milestoneViews.Remove(item));

                _tableNode = CreateTableNode(_placeBenefitsItem, layoutBinding, layoutViewData.Count);
            }

            // A new model is assigned on every call, so the table shows the latest milestone list.
            _tableNode.DataModel = new WrappedListModel<object>(layoutViewData, layoutViewData.Count);
        }

        private TableNode CreateTableNode(
            ContainerNode container,
            IDataViewBinding binding,
            int colCount)
        {
            // Clears whatever the container held so the table becomes its only child.
            container.RemoveAllChildren();

            var itemSize = GetDefaultScrollItemSize();
            var viewportSize = container.BoundingRect.Size();

            // Centres the row. With a viewport 800 wide, cells 150 wide and 4 columns, the offset
            // is (800 - 600) / 2 = 100. With 6 columns it is (800 - 900) / 2 = -50, so a row wider
            // than the viewport starts left of the container.
            var leftOffset = (viewportSize.Width - itemSize.Width * colCount) / 2;

            var itemsTable = _tableNodeFactory.Create(binding, itemSize, colCount);
            itemsTable.TransformModel.Position = new Vector2D(leftOffset, 0);
            itemsTable.DefaultColumnResizeMode = ResizeMode.None;
            itemsTable.ViewportSize = new Size(viewportSize.Width, viewportSize.Height);
            itemsTable.DefaultRowHeight = itemSize.Height;
            itemsTable.DefaultColumnWidth = itemSize.Width;

            
            // Initialize runs after every size and resize setting is applied, and the table is
            // added to the container only afterwards.
            itemsTable.Initialize();

            container.AddChild(itemsTable);

            return itemsTable;
        }

        public Size GetDefaultScrollItemSize()
        {
            // The using block disposes the measuring instance, which also raises its OnDestroy
            // event.
            using (var itemView = _uiFactory.Create<LevelRushRallyArenaMilestoneLayoutView>(true))
            {
                return new Size(itemView.ItemSize.Width, itemView.ItemSize.Height);
            }
        }

        #region Overrides of UIControlV3

        protected override void InitializeComponents()
        {
            _placeBenefitsItem = _sceneObject.FindById<LinearLayoutGroupNode>("placeBenefitsItem");

            base.InitializeComponents();
        }
        #endregion
        #endregion
    }
}
