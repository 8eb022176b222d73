/*
 * Stash page body. It builds a data-bound table inside ContainerSubFeaturesStash, links it to the
 * scene's vertical scroll bar, and hides the bar background when the content fits.
 * CreatePageScroll must run before ScrollToTop or SetScrollData, since both use the table it
 * stores in _scroll. Disposing the page also disposes that table.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    [SceneResource("PlayersProfile/Popup/Stash/scene@.object")]
    public class StashPageView : UIControlV3
    {
        private TableNode _scroll;
        
        public ControlNode _containerStash;
        public LinearLayoutGroupNode _containerSubFeaturesStash;
        public ControlNode _scroll_bar_spr_vertical_fixed;
        public ControlNode _scroll_bar_container;
        public ControlNode _scroll_bar_bg;
        public SpriteScrollBarNode _scroll_bar;

        public StashPageView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Order matters: the table is sized from the container's bounds, gets its scroll bar and
        /// data before Initialize, and is only then added and measured. A second call creates and
        /// adds another table, while _scroll keeps only the newest one.
        /// </summary>
        public TableNode CreatePageScroll(DataViewBindingEx binding, List<object> data)
        {
            _scroll = ModelViewUtils.CreateTableNode(
                Game,
                binding,
                GetScrollContainerSize(_containerSubFeaturesStash),
                1f);
            _scroll.VerticalBar = _scroll_bar;
            // Works here because _scroll was assigned just above.
            SetScrollData(data);
            _scroll.Initialize();
            _containerSubFeaturesStash.AddChild(_scroll);
            UpdateScroll(_scroll);

            return _scroll;
        }
        
        public void ScrollToTop()
        {
            _scroll.ScrollToPosition(Vector2D.Zero, 0);
        }

        public void SetScrollData(List<object> data)
        {
            // Replaces the whole model with a new list model over the given list; the bar
            // background is checked only in CreatePageScroll, not here.
            _scroll.DataModel = new SimpleListModel<object>(data);
        }

        protected override void Dispose(bool disposing)
        {
            // Also covers a page whose table was never created.
            _scroll.DisposeIfNotNull();
            
            base.Dispose(disposing);
        }
        
        private void UpdateScroll(TableNode scroll)
        {
            // Hidden when the content is no taller than the table; content 300 high in a 400-high
            // table hides the background, and content 500 high shows it.
            _scroll_bar_bg.Hidden = scroll.ContentSize.Height <= scroll.BoundingRect.Height;
        }
        private Size GetScrollContainerSize(ContainerNode node)
        {
            Size size;
            
            // Copies the container's bounding size into the out value returned below.
            node.BoundingRect.ToSize(out size);

            return size;
        }

        protected override void InitializeComponents()
        {
            _containerStash = _sceneObject.FindById<ControlNode>("containerStash");
            // Searched under containerStash; the id starts with a capital C, unlike the field
            // name.
            _containerSubFeaturesStash = _containerStash.FindById<LinearLayoutGroupNode>("ContainerSubFeaturesStash");
            _scroll_bar_spr_vertical_fixed = _containerStash.FindById<ControlNode>("scroll_bar_spr_vertical_fixed");
            _scroll_bar_container = _scroll_bar_spr_vertical_fixed.FindById<ControlNode>("scroll_bar_container");
            _scroll_bar_bg = _scroll_bar_container.FindById<ControlNode>("scroll_bar_bg");
            _scroll_bar = _scroll_bar_container.FindById<SpriteScrollBarNode>("scroll_bar");
            
            base.InitializeComponents();
        }
    }
}
