/*
 * Hosts the triggers table in its scene placeholder. SetTriggers wraps the list in a
 * WrappedListModel with TriggersPerRow and gives it to a table node. The table is built through
 * the scroll builder only on the first call. Later calls reuse the same table and binding and only
 * swap the data model.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.SceneContent;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.XHunt.Triggers.View.Data;
using BRITEVEX.XHunt.Triggers.View.Utils;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.XHunt.Triggers.View
{
    [SceneResource("XHunt/Arena/Triggers/sceneItemsHolder.object", ScreenConstructor.init, SceneVersion.v1)]
    public class XHuntTriggersScrollView : UIControlV3, IXHuntTriggersScrollView
    {
        /// <summary>
        /// Passed to WrappedListModel together with the trigger list.
        /// </summary>
        private const int TriggersPerRow = 2;

        private TableNode _tableNode;
        private readonly IXHuntTriggersScrollBuilder _scrollBuilder;

        public ControlNode _itemsPlaceholder;

        public XHuntTriggersScrollView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IXHuntTriggersScrollBuilder scrollBuilder) : base(rootNode, contentManager)
        {
            _scrollBuilder = scrollBuilder;
        }

        public void SetTriggers(List<TriggerViewData> triggers)
        {
            var model = new WrappedListModel<TriggerViewData>(triggers, TriggersPerRow);

            // The table exists after the first call, so the binding and its pre-cache size come
            // from that first list only. A later, longer list does not enlarge the cache.
            if (_tableNode == null)
            {
                var binding = _scrollBuilder.CreateBinding(triggers.Count);
                _tableNode = _scrollBuilder.Build(_itemsPlaceholder, binding);
            }

            // Setting the model on every call, including the first, refreshes the table with the
            // new triggers.
            _tableNode.DataModel = model;
        }
        
        protected override void InitializeComponents()
        {
            _itemsPlaceholder = _sceneObject.FindById<ControlNode>("itemsPlaceholder");
            base.InitializeComponents();
        }
    }
}
