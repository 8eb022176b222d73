/*
 * One row of the store scroll. SetData picks a layout from the model's tile size and posts it to
 * the placeOption state machine. It then sets ItemSize from the matching container, fetches tile
 * views asynchronously, wires presenters to them and adds them as children. Every fetch uses one
 * cancellation source owned by the item, and Dispose cancels it, so loads that finish after
 * disposal return without touching the scene.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using SM.Api.Payments.Client;
using SM.ImageExtensions;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoStore.Presenter.Tiles;
using BRITEVEX.SlotoStore.Presenter.Tiles.Factory;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.View.Scroll.Factory;
using BRITEVEX.SlotoStore.View.Tiles;
using BRITEVEX.SlotoStore.View.Tiles.BackgroundService;
using BRITEVEX.SlotoStore.View.Tiles.Headers;
using BRITEVEX.SlotoStore.View.Tiles.Overlays;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.BackgroundService;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Headers;
using System;
using System.Collections.Generic;
using System.Threading;


namespace BRITEVEX.SlotoStore.View.Scroll
{
    /// <summary>
    /// Scene file for this node; the ids looked up in InitializeComponents come from it.
    /// </summary>
    [SceneResource("SlotoStore/Popup/scenePlaceOption.object")]
    public class SlotoStoreScrollItem : ScrollItemNode, IDataView<SlotoStoreTileViewModel>
    {
        private readonly ISlotoStoreScrollContentFactory _scrollContentFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly SlotoStoreTilePresenterFactory.Factory _presentersFactory;

        /// <summary>
        /// Maps each tile size to its init method; InitView ignores any size missing from this map.
        /// </summary>
        private readonly Dictionary<SlotoStoreTileSize, Action<SlotoStoreTileViewModel>> _initViewActions;
        /// <summary>
        /// Shared by every tile fetch of this item and cancelled only in Dispose.
        /// </summary>
        private readonly CancellationTokenSource _itemCts;

        //UI elements
        public ControlNode _placeOption;
        public ContainerNode _placeOptionRegular;
        public ContainerNode _placeOptionsSmall;
        public ContainerNode _placeOptionLarge;

        public ContainerNode _smallOption_1;
        public ContainerNode _smallOption_0;

        public SlotoStoreScrollItem(AbstractNode node, IHierarchicContentManager contentManager, ISlotoStoreScrollContentFactory scrollContentFactory, IPresenterFactory presenterFactory, SlotoStoreTilePresenterFactory.Factory presentersFactory) : base(node, contentManager)
        {
            _scrollContentFactory = scrollContentFactory;
            _presenterFactory = presenterFactory;
            _presentersFactory = presentersFactory;
            _initViewActions = new Dictionary<SlotoStoreTileSize, Action<SlotoStoreTileViewModel>>
            {
                {SlotoStoreTileSize.Large, InitLargeView},
                {SlotoStoreTileSize.Standard, InitStandardView},
                {SlotoStoreTileSize.Small, InitSmallView}
            };

            _itemCts = new CancellationTokenSource();
        }

        /// <summary>
        /// The tag argument is unused, and the model alone decides the layout.
        /// </summary>
        public void SetData(SlotoStoreTileViewModel model, int tag)
        {
            InitView(model);
        }

        public override void Dispose()
        {
                           
            // Cancelling before disposing lets pending init methods see the request and skip
            // adding tiles.
            _itemCts.Cancel();
            _itemCts.Dispose();

            _initViewActions.Clear();

            base.Dispose();
        }

        private void InitView(SlotoStoreTileViewModel model)
        {
            if (_initViewActions.TryGetValue(model.Size, out Action<SlotoStoreTileViewModel> action))
            {
                action(model);
            }
        }

        private async void InitLargeView(SlotoStoreTileViewModel model)
        {
            PlaceOption_Large();
            // ItemSize is set before the await, so the row has its size even when the tile never
            // arrives.
            ItemSize = _placeOptionLarge.BoundingRect.Size();
            SlotoStoreLargeTile largeOptionView = await _scrollContentFactory.GetLargeOptionView(_itemCts.Token);

            // Returns early when the item was disposed or no view came back, and the container
            // stays empty.
            if (_itemCts.IsCancellationRequested || largeOptionView == null)
                return;

            _presenterFactory.Create<SlotoStoreAdvertisementTilePresenter, ISlotoStoreAdvertisementTileView>(largeOptionView);

            // Only the first content model feeds the presenter, so an empty TileContentModels list
            // throws here.
            _presentersFactory(largeOptionView).SetData(model.TileContentModels[0]);
            _placeOptionLarge.AddChild(largeOptionView);
            
            // The tile receives the whole view model after it has been added to the scene.
            largeOptionView.SetData(model);
        }

        private async void InitStandardView(SlotoStoreTileViewModel model)
        {
            PlaceOption_Regular();
            ItemSize = _placeOptionRegular.BoundingRect.Size();
            SlotoStoreTile smallOptionView = await _scrollContentFactory.GetStandardOptionView(_itemCts.Token);

            if (_itemCts.IsCancellationRequested || smallOptionView == null)
                return;
            
            // Standard tiles get both the store bonus and the advertisement presenter, while large
            // tiles get only the advertisement one.
            _presenterFactory.Create<SlotoStoreStoreBonusItemPresenter, ISlotoStoreStoreBonusContentView>(smallOptionView);
            _presenterFactory.Create<SlotoStoreAdvertisementTilePresenter, ISlotoStoreAdvertisementTileView>(smallOptionView);

            _presentersFactory(smallOptionView).SetData(model.TileContentModels[0]);
            _placeOptionRegular.AddChild(smallOptionView);
            
            smallOptionView.SetData(model);
        }

        private async void InitSmallView(SlotoStoreTileViewModel model)
        {
            PlaceOption_Small();
            ItemSize = _placeOptionsSmall.BoundingRect.Size();
            
            SlotoStoreSmallTile smallOptionView = await _scrollContentFactory.GetSmallOptionView(_itemCts.Token);

            if (_itemCts.IsCancellationRequested || smallOptionView == null)
                return;
            
            _presenterFactory.Create<SlotoStoreStoreBonusItemPresenter, ISlotoStoreStoreBonusContentView>(smallOptionView);
            _presenterFactory.Create<SlotoStoreAdvertisementTilePresenter, ISlotoStoreAdvertisementTileView>(smallOptionView);
           

            _presentersFactory(smallOptionView).SetData(model.TileContentModels[0]);
            // The first content model always goes into slot 0.
            _smallOption_0.AddChild(smallOptionView);
            
            smallOptionView.SetData(model);
            // Slot 1 is filled only when there is a second content model; with three or more, the
            // rest are not shown.
            if (model.TileContentModels.Count > 1)
            {
                // The second fetch uses the same token, so disposal between the two loads leaves
                // slot 1 empty.
                smallOptionView = await _scrollContentFactory.GetSmallOptionView(_itemCts.Token);
                if (_itemCts.IsCancellationRequested || smallOptionView == null)
                    return;
                
                _presentersFactory(smallOptionView).SetData(model.TileContentModels[1]);
                _smallOption_1.AddChild(smallOptionView);
            }
        }


        /// <summary>
        /// These events switch the placeOption state machine to the layout whose container the Init
        /// methods then measure.
        /// </summary>
        public void PlaceOption_Regular()
        {
            _placeOption.PostStateMachineEvent("regular");
        }

        public void PlaceOption_Small()
        {
            _placeOption.PostStateMachineEvent("small");
        }

        public void PlaceOption_Large()
        {
            _placeOption.PostStateMachineEvent("large");
        }
       
        #region Scene UI initialization
        protected override void InitializeComponents()
        {
            // Each later lookup searches inside a node found earlier: the containers inside
            // placeOption and both small slots inside placeOptionsSmall.
            _placeOption =
                _sceneObject.FindById<ControlNode>("placeOption");
            _placeOptionRegular =
                _placeOption.FindById<ContainerNode>("placeOptionRegular");
            _placeOptionsSmall =
                _placeOption.FindById<ContainerNode>("placeOptionsSmall");
            _placeOptionLarge =
                _placeOption.FindById<ContainerNode>("placeOptionLarge");
            _smallOption_1 =
                _placeOptionsSmall.FindById<ContainerNode>("smallOption_1");
            _smallOption_0 =
                _placeOptionsSmall.FindById<ContainerNode>("smallOption_0");

            // Base initialization runs only after all fields are assigned.
            base.InitializeComponents();
        }
        #endregion
    }
}
