/*
 * Base list row for the simple selector popups. The constructor finds a checkbox and a text node
 * among the row's views, and SetData shows the item's Name and mirrors IsSelected in the checkbox.
 * It is abstract and generic so that each popup registers its own concrete subclass for its item
 * type.
 */
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ResourceSelector.View.ViewDto.SimpleSelector;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.TextResources;

namespace ResourceSelector.View.Popup.SimpleSelector
{
    [SceneResourceAttribute("Popups/ServicePopup/sceneServerSelectionItem.object", ScreenConstructor.Fhd, SceneVersion.V3)]
    public abstract class SelectorItem<T> : ScrollItemNode, IDataView<SelectableModel<T>>
          where T:SelectItemModel
    {
        private readonly CheckBoxNode _checkboxItem;
        private readonly BitmapTextNode _textItem;


        protected SelectorItem(AbstractNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Lookups use the first view with the id and its first child of that type; a missing
            // id makes First throw.
            _checkboxItem = Views
                .Where(c => c.Id == "CheckboxItem")
                .Cast<AbstractNode>()
                .First()
                .GetFirstChild<CheckBoxNode>();

            _textItem = Views
                .Where(c => c.Id == "TextItem")
                .Cast<AbstractNode>()
                .First()
                .GetFirstChild<BitmapTextNode>();
        }

        /// <summary>
        /// The tag argument is not used; the checkbox only reflects IsSelected, and the popup
        /// decides what is selected.
        /// </summary>
        public void SetData(SelectableModel<T> model, int tag)
        {
            _textItem.TextLineRenderer.Text = model.Data.Name;
            _checkboxItem.Checked = model.IsSelected;
        }
    }
}
