/*
 * Shows a popup that lists resource packages in a table and returns a chosen subset when it
 * closes. SetModel builds the table inside the PlaceForItem node and relays each row's change and
 * reset clicks, with the item id, through the popup's own events. UpdateItemModel later copies new
 * data into the matching row and redraws it. The main button closes with the packages flagged as
 * needing update and the close button closes with an empty array, but neither closes while the
 * popup is marked as not closable.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.Popup.Built;
using SF.Common.View;

namespace ResourceSelector.View.Popup.ResourceSelector
{
    [SceneResource("Popups/ResourceSelector/sceneResourceSelectorPopup@.object", ScreenConstructor.Popup, SceneVersion.V2)]
    public class ResourceSelectorPopup : PopupV3<ViewDto.ResourceSelector.ResourceSelectorPackageModel[]>
    {
        private readonly UIFactory _uiFactory;
        private readonly ButtonNode _mainButton;
        private readonly BitmapTextNode _titleText;
        private readonly ControlNode _placeForItem;

        private TableNode _tableNode;
        private SimpleListModel<ViewDto.ResourceSelector.ResourceSelectorPackageModel> _dataModel;
        private System.Collections.Generic.List<ViewDto.ResourceSelector.ResourceSelectorPackageModel> _itemModels;
        /// <summary>
        /// Both events start with empty handlers, so they can be raised without a null check.
        /// </summary>
        public event Action<string> ResourceChangeClicked = c => { };
        public event Action<string> ResourceResetClicked = c => { };

        public ResourceSelectorPopup(ContainerNode node, UIFactory uiFactory, IHierarchicContentManager contentManager) :
            base(node, contentManager)
        {
            _uiFactory = uiFactory;


            _mainButton = _sceneObject.FindById<ButtonNode>("MainButton");
            _mainButton.Clicked += MainButton_OnClicked;

            _titleText = _sceneObject.FindById<BitmapTextNode>("TitleText");

            _placeForItem = _sceneObject.FindById<ControlNode>("PlaceForItem");

            var closeButton = _sceneObject.FindById<ButtonNode>("CloseBtn");
            // Closing by this button returns an empty array, meaning no package was chosen.
            void HandleClose() => DoClose(Enumerable.Empty<ViewDto.ResourceSelector.ResourceSelectorPackageModel>().ToArray());
            closeButton.Clicked += HandleClose;
            // The unsubscription is handed to the button as an owned disposable, so it runs when
            // the button releases what it owns.
            closeButton.AddOwnership(new DisposableSource(() => closeButton.Clicked -= HandleClose));
        }

        public void SetModel(ViewDto.ResourceSelector.ResourceSelectorPackageModel[] resourceSelectorPackageModels)
        {
            // Row views are made by this factory, and each one relays its clicks to the popup
            // events and owns the disposables that detach those handlers.
            DataViewBindingEx itemModelBinding = new DataViewBindingEx();
            itemModelBinding.Bind<ViewDto.ResourceSelector.ResourceSelectorPackageModel, ResourceSelectorItem>();
            itemModelBinding.RegisterViewFactory(() =>
            {
                var itemView = _uiFactory.CreateAndInitialize<ResourceSelectorItem>();
                void HandleResourceChangeClicked(string itemId)
                {
                    ResourceChangeClicked(itemId);
                }

                void HandleResourceResetClicked(string itemId)
                {
                    ResourceResetClicked(itemId);
                }

                itemView.ChangeClicked += HandleResourceChangeClicked;
                itemView.ResetClicked += HandleResourceResetClicked;
                itemView.AddOwnership(new DisposableSource(() => itemView.ChangeClicked -= HandleResourceChangeClicked));
                itemView.AddOwnership(new DisposableSource(() => itemView.ResetClicked -= HandleResourceResetClicked));
                return itemView;
            });
            itemModelBinding.PreCacheItem<ResourceSelectorItem>(8);

            // The list holds the same entry objects that the table model shows, and
            // UpdateItemModel reads it, so SetModel must run before UpdateItemModel.
            _itemModels = resourceSelectorPackageModels.ToList();
            _dataModel = new SimpleListModel<ViewDto.ResourceSelector.ResourceSelectorPackageModel>(_itemModels);
            // The table is sized to the bounds of the placeholder node it is added to.
            _placeForItem.BoundingRect.ToSize(out var size);
            _tableNode = ModelViewUtils.CreateTableNode(Game, itemModelBinding, size);
            _tableNode.DataModel = _dataModel;
            _placeForItem.AddChild(_tableNode);
        }

        public void UpdateItemModel(ViewDto.ResourceSelector.ResourceSelectorPackageModel resourceSelectorPackageModel)
        {
            // Entries are matched by Id; if none matches, nothing is copied but the table is still
            // redrawn.
            var existingModel = _itemModels.FirstOrDefault(model => model.Id == resourceSelectorPackageModel.Id);
            if (existingModel != null)
            {
                // Fields are copied onto the existing object rather than replacing it, because the
                // list model holds references to these objects.
                existingModel.Version = resourceSelectorPackageModel.Version;
                existingModel.Crc32 = resourceSelectorPackageModel.Crc32;
                existingModel.Locale = resourceSelectorPackageModel.Locale;
                existingModel.Size = resourceSelectorPackageModel.Size;
                existingModel.NeedsUpdate = resourceSelectorPackageModel.NeedsUpdate;
                existingModel.IsHighlighted = resourceSelectorPackageModel.IsHighlighted;
            }
            _tableNode.DataModel.Invalidate();
        }

        public void SetTitle(string title)
        {
            _titleText.TextLineRenderer.Text = title;
        }

        private bool _cantBeClosed;
        public void SetPopupCantBeClosableState(bool cantBeClosed)
        {
            _cantBeClosed = cantBeClosed;
        }

        /// <summary>
        /// Both buttons go through this override, so while the not-closable flag is set neither of
        /// them closes the popup.
        /// </summary>
        public override void DoClose(ViewDto.ResourceSelector.ResourceSelectorPackageModel[] result)
        {
            if (_cantBeClosed)
            {
                return;
            }

            base.DoClose(result);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the main button handler is detached here; the close button's handler is removed
            // through its owned disposable.
            _mainButton.Clicked -= MainButton_OnClicked;
            base.Dispose(disposing);
        }

        private void MainButton_OnClicked()
        {
            // Returns only the packages whose NeedsUpdate flag is set, which may be an empty
            // array.
            DoClose(_itemModels.Where(model => model.NeedsUpdate).ToArray());
        }
    }
}
