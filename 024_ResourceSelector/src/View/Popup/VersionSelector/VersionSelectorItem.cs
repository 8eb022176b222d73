/*
 * Concrete row view for the version selector. It inherits all behaviour from SelectorItem, so rows
 * show the inherited Name and the selection state, not Version or Locale.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ResourceSelector.View.Popup.SimpleSelector;
using ResourceSelector.View.ViewDto.VersionSelector;
using SF.Common.UI;
using BRITEVEX.TextResources;

namespace ResourceSelector.View.Popup.VersionSelector
{
    [SceneResourceAttribute("Popups/ServicePopup/sceneServerSelectionItem.object", ScreenConstructor.Fhd, SceneVersion.V3)]
    public class VersionSelectorItem : SelectorItem<VersionItemModel>
    {
        public VersionSelectorItem(AbstractNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
