/*
 * Tag selector popup: it lists plain SelectItemModel entries and only supplies the row binding
 * that SelectorPopup asks for.
 */
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ResourceSelector.View.Popup.SimpleSelector;
using ResourceSelector.View.ViewDto.SimpleSelector;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.TextResources;

namespace ResourceSelector.View.Popup.TagSelector
{
    public class TagSelectorPopup : SelectorPopup<SelectItemModel>
    {
        public TagSelectorPopup(ContainerNode rootNode, UIFactory uiFactory, IHierarchicContentManager contentManager) : base(rootNode, uiFactory, contentManager)
        {
        }

        /// <summary>
        /// Maps each SelectableModel row to the abstract SelectorItem type and has the factory
        /// create a TagSelectorItem whenever that view is needed.
        /// </summary>
        protected override void PrepareBinding(DataViewBindingEx binding, UIFactory uiFactory)
        {
            binding.Bind<SelectableModel<SelectItemModel>, SelectorItem<SelectItemModel>>();
            binding.RegisterViewFactory<SelectorItem<SelectItemModel>>(() => uiFactory.CreateAndInitialize<TagSelectorItem>());
        }
    }
}
