/*
 * Runs the trade container. A trade button with a web image opens a panel that holds a scrolling
 * table of feature tiles, and a tap on a tile is passed up through FeatureClicked. Opening adds a
 * touch hook and switches the button to the pushed image URL. Cancelling the hook closes the panel
 * and restores the up image. The table asks for item views, and each one is a
 * WallTradeContainerFeaturePresenter made by the presenter factory. UpdateFeatures swaps the
 * table's data. Once the stop token from the parameters is cancelled, the button no longer opens
 * the panel.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.Network;
using SF.Common.UI.ModelView;
using SF.Common.UI.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Trade;
using XLog;

namespace BRITEVEX.Wall.Main.Presenter
{
    public class WallTradeContainerPresenterParameters
    {
        public WallTradeContainerFeatureModel[] FeatureModels { get; }
        public string ButtonUpUrl { get; }
        public string ButtonPushedUrl { get; }
        public CancellationToken StopToken { get; }
        
        public WallTradeContainerPresenterParameters(WallTradeContainerFeatureModel[] featureModels, string buttonUpUrl, string buttonPushedUrl, CancellationToken stopToken)
        {
            FeatureModels = featureModels;
            ButtonUpUrl = buttonUpUrl;
            ButtonPushedUrl = buttonPushedUrl;
            StopToken = stopToken;
        }
    }
    
    public class WallTradeContainerPresenter : PresenterBase<IWallTradeContainerView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeContainerPresenter");
        
        private const float FeaturesInLine = 6.3f;
        /// <summary>
        /// Kept so the button URLs and the stop token can be read at each click and each image
        /// change.
        /// </summary>
        private readonly WallTradeContainerPresenterParameters _additionalParameters;
        
        private readonly SF.Common.UI.Controls.V3.WebImageNode _btnImageNode;
        private readonly TouchHook _touchHook;
        
        private readonly UIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        
        /// <summary>
        /// Replaced only when UpdateFeatures receives a non-empty array.
        /// </summary>
        private WallTradeContainerFeatureModel[] _featureModels;
        
        private TableNode _scroll;

        public event Action<Presenter.TradeContainer.WallTradeContainerFeaturePresenter> FeatureClicked = _ => { };
        
        /// <summary>
        /// Never null: a null or empty array comes back as an empty array.
        /// </summary>
        public WallTradeContainerFeatureModel[] FeatureModels => !_featureModels.IsNullOrEmpty() ? _featureModels : System.Array.Empty<WallTradeContainerFeatureModel>();

        public WallTradeContainerPresenter(PresenterParameters parameters,
            WallTradeContainerPresenterParameters additionalParameters, 
            WebImageLoader imageLoader,
            TouchHook.Factory touchHookFactory,
            UIFactory uiFactory,
            IPresenterFactory presenterFactory) : base(parameters)
        {
            _additionalParameters = additionalParameters;
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            
            _featureModels = additionalParameters.FeatureModels;

            _touchHook = touchHookFactory($"{nameof(WallTradeContainerPresenter)}");
            // Any cancellation of the hook closes the container and restores the button image.
            _touchHook.Canceled += CloseContainer;
            _touchHook.AddIgnoredObjects(View.TradeContainerHookIgnoredObjects);
            
            // The image node is added under the button holder before InitButton sets its first
            // URL.
            _btnImageNode = new SF.Common.UI.Controls.V3.WebImageNode(View.TradeButtonImageHolder.Game, imageLoader);
            View.TradeButtonImageHolder.AddChild(_btnImageNode);
            
            InitButton();
            // Reads _featureModels.Length, so null FeatureModels in the parameters would throw
            // during construction.
            SetupFeatures();
        }

        public void CloseContainer()
        {
            View.HideTradeContainer();
            // Restoring the up image here keeps the button in step with the panel, whether the
            // hook closes it or a caller does.
            UpButtonImage();
        }

        private void InitButton()
        {
            View.EnableTradeButton();
            UpButtonImage();
            View.TradeBtnClicked += OnTradeButtonClicked;
        }

        private void SetupFeatures()
        {
            var dataModel = new WrappedListModel<WallTradeContainerFeatureModel>(_featureModels, _featureModels.Length);
            var binding = CreateBinding();
            _scroll = CreateScroll(dataModel, binding);
            View.TradeContainer.AddChild(_scroll);
        }

        public void UpdateFeatures(WallTradeContainerFeatureModel[] featureModels)
        {
            // Null or empty input clears the table but leaves _featureModels holding the previous
            // array, so FeatureModels still returns the old list.
            if (featureModels.IsNullOrEmpty())
            {
                _scroll.DataModel = null;
                return;            
            }
            
            _featureModels = featureModels;
            var dataModel = new WrappedListModel<WallTradeContainerFeatureModel>(_featureModels, featureModels.Length);
            _scroll.DataModel = dataModel;
            // The table was initialized at construction, so a data swap calls ReInitialize to
            // rebuild its items from the new model.
            _scroll.ReInitialize();
        }

        private DataViewBindingEx CreateBinding()
        {
            var binding = new DataViewBindingEx();
            binding.Bind<WallTradeContainerFeatureModel, Presenter.TradeContainer.WallTradeContainerFeaturePresenter>();
            binding.RegisterViewFactory(FeaturesItemViewFactory);

            return binding;
        }

        private Presenter.TradeContainer.WallTradeContainerFeaturePresenter FeaturesItemViewFactory()
        {
            var featureView = _uiFactory.CreateAndInitialize<UI.TradeContainer.WallTradeContainerFeatureView>();
            var featurePresenter = _presenterFactory.Create
                <Presenter.TradeContainer.WallTradeContainerFeaturePresenter, UI.TradeContainer.IWallTradeContainerFeatureView>(featureView);

            // Each tile's click is forwarded through OnFeatureClicked along with the tile that was
            // clicked.
            featurePresenter.FeatureClicked += clickedPresenter => { OnFeatureClicked(clickedPresenter); };
            
            return featurePresenter;
        }
        
        private void OnFeatureClicked(Presenter.TradeContainer.WallTradeContainerFeaturePresenter featureView)
        {
            // The hook is removed here rather than cancelled. This method does not hide the panel;
            // CloseContainer is public for callers that need to close it.
            _touchHook.Remove();
            FeatureClicked(featureView);
        }

        private TableNode CreateScroll(WrappedListModel<WallTradeContainerFeatureModel> scrollDataModel, DataViewBindingEx binding)
        {
            var scroll = ModelViewUtils.CreateTableNode(View.TradeContainer.Game, binding, 
                View.TradeContainer.BoundingRect.Size(), FeaturesInLine);
            // The data model is set before Initialize so that the table builds its first items
            // from it.
            scroll.DataModel = scrollDataModel;
                
            scroll.Initialize();
            return scroll;
        }

        private void OnTradeButtonClicked()
        {
            // After the stop token is cancelled, clicks are logged as errors and ignored, and the
            // container stays closed.
            if (_additionalParameters.StopToken.IsCancellationRequested)
            {
                Log.Error("Method OnTradeButtonClicked called, but _stopToken.IsCancellationRequested. return.");
                return;
            }
            
            _touchHook.Add();
            OpenContainer();
            // Each opening scrolls the table back to its start.
            _scroll.ContentOffset = Vector2D.Zero;
        }

        private void UpButtonImage()
        {
            _btnImageNode.Url = _additionalParameters.ButtonUpUrl;
        }

        private void PushedButtonImage()
        {
            _btnImageNode.Url = _additionalParameters.ButtonPushedUrl;
        }

        private void OpenContainer()
        {
            View.ShowTradeContainer();
            PushedButtonImage();
        }

        protected override void OnViewDispose()
        {
            View.TradeBtnClicked -= OnTradeButtonClicked;
            
            // Unhooks and disposes the touch hook before the base class disposes the view.
            if (_touchHook != null)
            {
                _touchHook.Canceled -= CloseContainer;
                _touchHook.Dispose();
            }

            base.OnViewDispose();
        }
    }
}
