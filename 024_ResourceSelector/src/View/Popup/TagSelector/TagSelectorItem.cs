/*
 * Concrete row view for the tag selector, built from the same scene resource as the other selector
 * rows. It adds nothing to SelectorItem and exists so the popup's factory can create a
 * non-abstract type.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ResourceSelector.View.Popup.SimpleSelector;
using ResourceSelector.View.ViewDto.SimpleSelector;
using SF.Common.UI;
using BRITEVEX.TextResources;

namespace ResourceSelector.View.Popup.TagSelector
{
    [SceneResourceAttribute("Popups/ServicePopup/sceneServerSelectionItem.object", ScreenConstructor.Fhd, SceneVersion.V3)]
    public class TagSelectorItem : SelectorItem<SelectItemModel>
    {
        public TagSelectorItem(AbstractNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
