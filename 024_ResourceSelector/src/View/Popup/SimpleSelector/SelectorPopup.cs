/*
 * Generic single-choice popup with a text search. Callers chain WithTitle, WithItems and then
 * WithSelectedItem, and subclasses supply the row view binding through PrepareBinding. Items are
 * wrapped once in SelectableModel instances, and the filtered array is what the table shows. Row
 * taps and filtering change IsSelected on those shared instances and invalidate the list model.
 * After each selection change the main button is shown only if a listed item is selected, and
 * clicking it closes the popup with that item's data.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ResourceSelector.View.ViewDto.SimpleSelector;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.TextResources;
using Monosyne;
using SF.Common.Logging;
using XLog;

namespace ResourceSelector.View.Popup.SimpleSelector
{
    [SceneResourceAttribute("Popups/ServicePopup/sceneServerSelectionPopup@.object", ScreenConstructor.Fhd, SceneVersion.V3)]
    public abstract class SelectorPopup<T> : PopupV3<T>
        where T : SelectItemModel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SelectorPopup");

        private readonly ButtonNode _mainButton;
        private readonly BitmapTextNode _titleText;
        private readonly ControlNode _placeForItem;
        private readonly ButtonNode _searchDeleteBtn;
        private readonly TtfTextEditNode _searchTxt;

        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Wrappers built once per WithItems call; filtered arrays hold these same instances, so a
        /// selection flag set through one is seen through the other.
        /// </summary>
        private SelectableModel<T>[] _allItems;

        private SimpleListModel<SelectableModel<T>> _dataModel;
        /// <summary>
        /// Search text from the previous TextChanged call, used only to skip filtering when both
        /// the old and the new text are empty.
        /// </summary>
        private string _lastSearchFilter;
        private TableNode _scroll;
        private SelectableModel<T>[] _filteredItems;

        /// <summary>
        /// The search box is emptied before its TextChanged handler is attached, so this reset does
        /// not run the filter.
        /// </summary>
        protected SelectorPopup(ContainerNode rootNode, UIFactory uiFactory, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _mainButton = _sceneObject.FindById<ButtonNode>("MainButton");
            _titleText = _sceneObject.FindById<BitmapTextNode>("TitleText");
            _placeForItem = _sceneObject.FindById<ControlNode>("PlaceForItem");
            
            var search = _sceneObject.FindById<ControlNode>("SearchBoxTrigger");
            var btnName = _mainButton.FindById<BitmapTextNode>("BtnName");
            _searchDeleteBtn = search.FindById<ButtonNode>("SearchDeleteBtn");
            _searchTxt = search.FindById<TtfTextEditNode>("SearchTxt");

            HandleCloseButton(_sceneObject.FindById<ButtonNode>("CloseBtn"));

            _uiFactory = uiFactory;

            _mainButton.Clicked += MainButtonOnClicked;
            _mainButton.Visible = false;
            btnName.TextLineRenderer.Text = AppResources.Popups_btnName_Go;

            _searchTxt.TextLineRenderer.Text = string.Empty;
            _searchTxt.TextLineRenderer.TextChanged += OnSearchTextInput;

            _searchDeleteBtn.Clicked += OnClearTextboxClicked;
        }

        public SelectorPopup<T> WithTitle(string title)
        {
            _titleText.TextLineRenderer.Text = title;
            return this;
        }

        /// <summary>
        /// Call after WithItems, since it invalidates _dataModel. Matching prefers an exact,
        /// case-sensitive name and otherwise falls back to a case-sensitive substring test.
        /// </summary>
        public SelectorPopup<T> WithSelectedItem(string itemName)
        {
            // With no items the selection step is skipped, but _dataModel is still invalidated, so
            // WithItems must have run first.
            if (_filteredItems != null && _filteredItems.Any())
            {

                UnSelectAll();

                // Exact name first, then the first name containing itemName: for "main" and
                // "develop" with itemName "dev" there is no exact match, so "develop" is selected.
                var item = _filteredItems.FirstOrDefault(selectable => selectable.Data.Name == itemName)
                           ?? _filteredItems.FirstOrDefault(selectable => selectable.Data.Name.Contains(itemName));
                if (item == null)
                {
                    Log.Warn(LogCategory.Machine, $"Can't make item '{itemName}' selected, it's absent in list.");
                }
                else
                {
                    item.IsSelected = true;

                }
            }

            _dataModel.Invalidate();

            UpdateOkButton();

            return this;
        }

        public SelectorPopup<T> WithItems(T[] data)
        {
            // New wrappers start unselected, because IsSelected defaults to false.
            _allItems = data.Select(sm => new SelectableModel<T>(sm)).ToArray();
            // A separate copy, so later filtering replaces _filteredItems without touching
            // _allItems.
            _filteredItems = _allItems.ToArray();

            var binding = new DataViewBindingEx();
            PrepareBinding(binding, _uiFactory);

            binding.PreCacheItem<SelectorItem<T>>(8);

            _dataModel = new SimpleListModel<SelectableModel<T>>(_filteredItems.ToList());

            // The table is sized to the placeholder node's bounding rectangle and added as its
            // child.
            _scroll = ModelViewUtils.CreateTableNode(Game, binding, _placeForItem.BoundingRect.Size(), 1f);
            _scroll.DataModel = _dataModel;
            _scroll.IndexTouchUp += ScrollOnIndexTouchUp;

            _placeForItem.AddChild(_scroll);

            return this;
        }

        protected abstract void PrepareBinding(DataViewBindingEx binding, UIFactory uiFactory);

        /// <summary>
        /// Removes the handlers attached in the constructor and in WithItems; the _scroll handler
        /// assumes WithItems ran.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _mainButton.Clicked -= MainButtonOnClicked;
            _searchTxt.TextLineRenderer.TextChanged -= OnSearchTextInput;
            _searchDeleteBtn.Clicked -= OnClearTextboxClicked;
            _scroll.IndexTouchUp -= ScrollOnIndexTouchUp;

            base.Dispose(disposing);
        }

        private void OnSearchTextInput(string newText)
        {
            // Returns early when the box was empty and still is, so the selection is not reset
            // needlessly.
            if (string.IsNullOrEmpty(_lastSearchFilter) && !TextFilterExists)
                return;

            // ApplyFilter reads the text from the box, not from newText; the text is recorded
            // afterwards for the next call.
            ApplyFilter();
            _lastSearchFilter = newText;
        }

        private void ApplyFilter()
        {
            _filteredItems = TextFilterExists ? GetFilteredItems() : _allItems;

            SetItemsList(_filteredItems);

            // Any filter change clears the selection among the listed items and refreshes the main
            // button.
            UnSelectAll();
            UpdateOkButton();

            //Move scroll to start position as the list might shrink
            _scroll.ContentOffset = Vector2D.Zero;
        }

        private SelectableModel<T>[] GetFilteredItems()
        {
            // Both sides are uppercased with the invariant culture, so searching "DEV" lists
            // "develop".
            var searchText = _searchTxt.TextLineRenderer.Text.ToUpperInvariant();
            return _allItems
                .Where(item => item.Data.Name.ToUpperInvariant().Contains(searchText))
                .Distinct()
                .ToArray();
        }

        private void UnSelectAll()
        {
            foreach (var item in _filteredItems)
            {
                item.IsSelected = false;
            }
            _dataModel.Invalidate();
        }

        private void SetItemsList(SelectableModel<T>[] itemList)
        {
            // Default equality compares wrapper references, so an unchanged result keeps the
            // current model and table data.
            if (itemList.SequenceEqual(_dataModel))
                return;
          
            _dataModel = new SimpleListModel<SelectableModel<T>>(itemList.ToList());
            _scroll.DataModel = _dataModel;
        }


        private bool TextFilterExists
        {
            get { return !string.IsNullOrEmpty(_searchTxt.TextLineRenderer.Text); }
        }

        private void OnClearTextboxClicked()
        {
            _searchTxt.TextLineRenderer.Text = string.Empty;
        }

        private void UpdateOkButton()
        {
            _mainButton.Visible = _filteredItems.Any(x => x.IsSelected);
        }

        private void ScrollOnIndexTouchUp(Index index)
        {
            UnSelectAll();

            // A row at or past the end of the filtered array selects nothing, but the previous
            // selection is still cleared.
            if (_filteredItems.Length > index.Row)
            {
                _filteredItems[index.Row].IsSelected = true;
            }

            _dataModel.Invalidate();

            UpdateOkButton();
        }

        private void MainButtonOnClicked()
        {
            // First needs a selected item; the button is visible only when UpdateOkButton found
            // one.
            var sl = _filteredItems.First(x => x.IsSelected);
            DoClose(sl.Data);
        }
    }
}
