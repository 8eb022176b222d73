/*
 * Background scroll item that shows only what its scene resource defines. SetData ignores the
 * model, so every item of this type looks the same whatever its data.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;
using Monosyne.Scene.V3.UpdatableNodes;
using Monosyne.Scene.V3.Widgets;
using SF.Async;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.NewsFeed.Model;
using SF.Common.Assets.Factory;
using BRITEVEX.NewsFeed.VideoUtil;
using Monosyne.Renderers;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;

namespace BRITEVEX.NewsFeed.View
{
    [SceneResource("NewsFeed/sceneDefaultBgItems.object")]
    public class NewsFeedStaticBackgroundItem
        : ScrollItemNode,
            IDataView<NewsFeedItemModelBase>
    {        
        public NewsFeedStaticBackgroundItem(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>
        /// The body is empty, so the model's content changes nothing on screen.
        /// </summary>
        public void SetData(NewsFeedItemModelBase model, int tag)
        {
        }
    }
}
