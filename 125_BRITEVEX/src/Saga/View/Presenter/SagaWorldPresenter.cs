/*
 * Presents a horizontally scrolling world map of islands and paths. The constructor measures an
 * island from a temporary view and hooks the view's events. WithData stores the config and assets,
 * and on its first call builds the scroll node, its island and path bindings, and the background.
 * Every call then refreshes the scroll data, the points text and the event island, and scrolls
 * once to the last available island. Clicks from both map islands and the event island are
 * re-raised through IslandClicked, and the tutorial container follows every scroll change.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Model.World;
using BRITEVEX.Saga.Rewards;
using BRITEVEX.Saga.Tutorial;
using SF.Common.UI.ContentScroll;
using BRITEVEX.Saga.View.Interface;
using SF.Common.View;
using System;
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using BRITEVEX.Saga.View.World;
using BRITEVEX.SkuHandler.API.Factory;
using SF.Common.UI.Behaviors;
using SF.Common.Time;
using BRITEVEX.Bundles.API.Model;
using Monosyne.Models;

namespace BRITEVEX.Saga.View.Presenter
{
    public class SagaWorldPresenter : PresenterBase<ISagaWorldView>, ISagaTutorialContainer
    {
        /// <summary>
        /// Id assigned to the content scroll node in CreateContentScrollNode.
        /// </summary>
        public const string SagaMapNode = "SagaMapNode";

        /// <summary>
        /// The empty default handlers let these events be raised with no subscribers without a null
        /// reference.
        /// </summary>
        public event Action<SagaIslandPreviewModel> IslandClicked = a => { };
        public event Action InfoClicked = () => { };

        private readonly SagaRewardsProvider _rewardsProvider;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// Replaced in WithData before the scroll node and background are sized from its Width and
        /// Height.
        /// </summary>
        private SagaWorldConfigModel _configModel = SagaWorldConfigModel.Empty;
        /// <summary>
        /// Measured once in the constructor. Half its width is used as the centering offset when
        /// scrolling to an island.
        /// </summary>
        private readonly Size _islandSize;
        private IScrollSkuIconFactory _skuIconFactory;
        private SagaDynamicAssetsProvider _assetsProvider;
        private ContentScrollNode _contentScrollNode;
        private SagaWorldEventIslandPresenter _eventIslandPresenter;
        /// <summary>
        /// Cleared after the first successful focus, so later WithData calls do not move the map
        /// again.
        /// </summary>
        private bool _needFocusToIsland = true;

        public SizeF ScreenSize
        {
            get
            {
                var projection = Projection;
                return projection.Size();
            }
        }

        public Size IslandSize => _islandSize;

        public ContainerNode ScrollingMapTutorialContainer => View.TutorialContainer;
        public ContainerNode UITutorialContainer => View.TutorialPopupContainer;

        /// <summary>
        /// Read fresh on every access, so sizes and positions use the projection current at the
        /// time of the call.
        /// </summary>
        private RectangleF Projection => ViewContainer.Game.GetCurrentProjection();

        public SagaWorldPresenter(PresenterParameters parameters, SagaRewardsProvider rewardsProvider, IPresenterFactory presenterFactory, IUIFactory uiFactory, IDateTimeService dateTimeService)
            : base(parameters)
        {
            _rewardsProvider = rewardsProvider;
            _presenterFactory = presenterFactory;
            _uiFactory = uiFactory;
            _dateTimeService = dateTimeService;

            View.Opened += ShowMap;
            View.InfoClicked += OnInfoClicked;

            // The island view is created only to read its bounding size, and the using block
            // disposes it immediately.
            using(var islandView = _uiFactory.Create<SagaWorldIslandView>())
            {
                _islandSize = islandView.BoundingRect.Size();
            }
        }

        private void ShowMap()
        {
            View.ShowClouds();
        }

        private void OnInfoClicked()
        {
            InfoClicked();
        }

        public void WithData(SagaWorldConfigModel configModel, BundleModel[] rewards, IScrollSkuIconFactory skuIconFactory, SagaDynamicAssetsProvider assetsProvider, SagaWorldInfoModel worldInfoModel)
        {
            _configModel = configModel;
            _assetsProvider = assetsProvider;
            _skuIconFactory = skuIconFactory;
            _rewardsProvider.Set(rewards);

            // The binding, scroll node and background are built only on the first call. Later
            // calls reuse them, so the background keeps the size computed from the first config.
            if (_contentScrollNode == null)
            {
                var binding = CreateBinding();
                CreateContentScrollNode(binding);
                AddBackground();
            }

            // Must come after the block above, because SetDataInternal writes into
            // _contentScrollNode.
            SetDataInternal();
            SetPointsBalance(worldInfoModel);
            HandleEventIsland(worldInfoModel);

            var availableIslandModel = configModel.GetLastAvailableIsland();
            // With an Empty island the flag stays true, so a later WithData call that has an
            // available island can still focus it.
            if (_needFocusToIsland && availableIslandModel != SagaIslandPreviewModel.Empty)
            {
                ScrollToIsland(availableIslandModel);
                _needFocusToIsland = false;
            }
        }

        private void ScrollToIsland(SagaIslandPreviewModel island)
        {
            // Falls back to the Empty config model instead of null when no island matches the id.
            var islandModel = _configModel.Islands.FirstOrDefault(i => i.IslandId == island.IslandId) ?? SagaWorldIslandConfigModel.Empty;
            _contentScrollNode.ScrollTo(GetScrollPositionByIsland(islandModel));
        }

        private Vector2D GetScrollPositionByIsland(SagaWorldIslandConfigModel island)
        {
            // maxScroll is zero or negative when the content is wider than the viewport. For
            // example, viewport 1000 and content 3000 give -2000.
            var maxScroll = _contentScrollNode.ViewportSize.Width - _contentScrollNode.ContentSize.Width;
            float offsetX = (_islandSize.Width*0.5f);

            // The target centres the island in the viewport. With viewport 1000, island X 1500 and
            // island width 200: 500 - (1500 + 100) = -1100, which is clamped to [-2000, 0] and
            // then made positive, giving scroll 1100. With island X 100: 500 - 200 = 300, which
            // clamps to 0, so islands near the start never scroll past the left edge.
            return new Vector2D(Math.Abs(MathHelper.Clamp(_contentScrollNode.ViewportSize.Width/2 - (island.X + offsetX), maxScroll, 0)), 0);
        }

        private void SetDataInternal()
        {
            // Islands and paths are merged into one array with islands first. The binding picks a
            // presenter for each element by its model type.
            var contentScrollData = _configModel.Islands.Select(island => (IContentScrollData) island).Concat(_configModel.Paths.Select(path => (IContentScrollData) path)).ToArray();
            _contentScrollNode.SetData(contentScrollData);
            var contentSize = new Size(_configModel.Width, _configModel.Height);
            _contentScrollNode.ContentSize = contentSize;
        }

        private void HandleEventIsland(SagaWorldInfoModel worldInfoModel)
        {
            // Any earlier event island is removed first, so repeated WithData calls show at most
            // one.
            RemoveEventIsland();

            var eventIsland = worldInfoModel.EventIsland;
            // Shown only when the model is not Empty and its expiration is still later than the
            // current UTC time.
            if (eventIsland != SagaIslandPreviewModel.Empty && eventIsland.Expiration > _dateTimeService.UtcNow())
            {
                var parameters = new SagaWorldEventIslandPresenter.SagaWorldEventIslandPresenterParameters(worldInfoModel.EventIsland, _assetsProvider);
                _eventIslandPresenter = _presenterFactory.CreateWithViewWithParam<SagaWorldEventIslandPresenter, SagaWorldEventIslandView, SagaWorldEventIslandPresenter.SagaWorldEventIslandPresenterParameters>(parameters);

                View.EventIslandContainer.AddChild(_eventIslandPresenter.ViewContainer);
                _eventIslandPresenter.IslandClicked += OnIslandClicked;
                // When the island expires, it removes itself through the same path used at the
                // start of each refresh.
                _eventIslandPresenter.EventIslandExpired += RemoveEventIsland;
            }
        }

        /// <summary>
        /// Handlers are detached before the dynamic icon and container children are removed, so a
        /// removed island can no longer raise clicks here.
        /// </summary>
        private void RemoveEventIsland()
        {
            UnsubscribeFromEventIsland();
            _eventIslandPresenter?.View.RemoveDynamicIcon();
            View.EventIslandContainer.RemoveAllChildren();
        }

        private void UnsubscribeFromEventIsland()
        {
            if (_eventIslandPresenter != null)
            {
                _eventIslandPresenter.IslandClicked -= OnIslandClicked;
                _eventIslandPresenter.EventIslandExpired -= RemoveEventIsland;
            }
        }

        private void SetPointsBalance(SagaWorldInfoModel worldInfoModel)
        {
            // The points amount is shown with default ToString formatting.
            View.SetPointsBalanceText(worldInfoModel.AmountPoints.ToString());
        }

        private void AddBackground()
        {
            var background = _uiFactory.CreateAndInitialize<SagaWorldBackground>();
            // The background is one projection width wider than the map and shifted left by half
            // that width, so it extends half a screen past each end. For example, a 3000-wide map
            // with a 1000-wide projection gives width 4000 at offset -500, covering -500 to 3500.
            background.SetSize((int)(_configModel.Width + Projection.Width), _configModel.Height);
            background.SetOffsetX((int)(Projection.Width*-0.5));
            _contentScrollNode.AddContent(background);
        }

        private IContentScrollBinding CreateBinding()
        {
            var binding = new ContentScrollBinding();
            binding.Bind<SagaIslandPreviewModel, SagaWorldIslandPresenter>();
            // The factory reads _rewardsProvider, _skuIconFactory and _assetsProvider when each
            // view is created, not when it is registered, so island views use whatever WithData
            // last stored. Each created island presenter gets its click forwarded through
            // OnIslandClicked.
            binding.RegisterViewFactory(() =>
            {
                var parameters = new SagaWorldIslandPresenter.SagaIslandParameters(_rewardsProvider, _skuIconFactory, _assetsProvider);
                var presenter = _presenterFactory.CreateWithViewWithParam<SagaWorldIslandPresenter,SagaWorldIslandView,SagaWorldIslandPresenter.SagaIslandParameters>(parameters);
                presenter.IslandClicked += OnIslandClicked;
                return presenter;
            });
            binding.Bind<SagaWorldPathConfigModel, SagaWorldIslandPathPresenter>();
            binding.RegisterViewFactory(() => _presenterFactory.CreateWithView<SagaWorldIslandPathPresenter, SagaWorldIslandPathView>());

            return binding;
        }

        private void OnIslandClicked(SagaIslandPreviewModel island)
        {
            IslandClicked(island);
        }

        private void CreateContentScrollNode(IContentScrollBinding binding)
        {
            _contentScrollNode = new ContentScrollNode(ViewContainer.Game, binding);
            // Programmatic scrolling moves only along the horizontal axis and is driven by the
            // scroll node's frame pulse.
            _contentScrollNode.ScrollToBehaviour = new HorizontalScrollToBehavior(_contentScrollNode.FramePulse);
            // The viewport spans the projection width and the map height, with its origin at the
            // projection position.
            _contentScrollNode.ViewportSize = new Size((int)Projection.Width, _configModel.Height);
            _contentScrollNode.TransformModel.Position = Projection.Position();
            _contentScrollNode.Id = SagaMapNode;
            // Both user scrolling and ScrollTo report position changes, so the tutorial container
            // tracks either kind of move. The direct call with zero places it correctly before any
            // scroll happens.
            _contentScrollNode.ScrollBehaviour.ChangePosition += UpdateTutorialPosition;
            _contentScrollNode.ScrollToBehaviour.ChangePosition += UpdateTutorialPosition;
            UpdateTutorialPosition(Vector2D.Zero);
            View.MapContainer.AddChild(_contentScrollNode);
        }

        private void UpdateTutorialPosition(Vector2D v2)
        {
            // The tutorial container sits at the scroll node position minus the reported vector.
            // For example, a node at (-500, -300) with a reported (1100, 0) gives (-1600, -300),
            // so the tutorial overlay moves with the map content.
            View.TutorialContainer.TransformModel.Position = Vector2D.Add(_contentScrollNode.TransformModel.Position, Vector2D.Multiply(v2, -1));
        }

        protected override void OnViewDispose()
        {
            View.Opened -= ShowMap;
            View.InfoClicked -= OnInfoClicked;
            // The scroll node exists only after the first WithData call, so its handlers are
            // detached only when it was created.
            if (_contentScrollNode != null)
            {
                _contentScrollNode.ScrollBehaviour.ChangePosition -= UpdateTutorialPosition;
                _contentScrollNode.ScrollToBehaviour.ChangePosition -= UpdateTutorialPosition;
            }

            UnsubscribeFromEventIsland();

            base.OnViewDispose();
        }
    }
}
