/*
 * Version selector popup over VersionItemModel entries; search, selection and closing all come
 * from SelectorPopup, and this class contributes only the row binding.
 */
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ResourceSelector.View.Popup.SimpleSelector;
using ResourceSelector.View.ViewDto.VersionSelector;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.TextResources;

namespace ResourceSelector.View.Popup.VersionSelector
{
    public class VersionSelectorPopup : SelectorPopup<VersionItemModel>
    {
        public VersionSelectorPopup(ContainerNode rootNode, UIFactory uiFactory, IHierarchicContentManager contentManager)
            : base(rootNode, uiFactory, contentManager)
        {
        }

        /// <summary>
        /// Binds version rows to SelectorItem&lt;VersionItemModel&gt; and registers a factory
        /// producing VersionSelectorItem for that abstract view type.
        /// </summary>
        protected override void PrepareBinding(DataViewBindingEx binding, UIFactory uiFactory)
        {
            binding.Bind<ViewDto.SimpleSelector.SelectableModel<VersionItemModel>, SelectorItem<VersionItemModel>>();
            binding.RegisterViewFactory<SelectorItem<VersionItemModel>>(() => uiFactory.CreateAndInitialize<VersionSelectorItem>());
        }
    }
}
