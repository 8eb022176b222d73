/*
 * Runs the sticker picker. A button opens a panel that holds a scrolling table of the supported
 * stickers, and choosing one closes the panel and reports the sticker's asset id through
 * StickerSelected. A touch hook is added each time the panel opens. Any cancellation of the hook,
 * whether from HidePanel, a sticker choice or the hook itself, hides the panel if it is open. The
 * table is built once in the constructor and reused on every opening. Once the stop token from the
 * parameters is cancelled, the button no longer opens the panel.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.UI.ModelView;
using SF.Common.UI.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Stickers;
using XLog;

namespace BRITEVEX.Wall.Main.Presenter.Stickers
{
    public class WallStickersPresenterParameters
    {
        public WallStickerImageModel[] SupportedStickers { get; }
        public CancellationToken StopToken { get; }

        public WallStickersPresenterParameters(WallStickerImageModel[] supportedStickers, CancellationToken stopToken)
        {
            SupportedStickers = supportedStickers;
            StopToken = stopToken;
        }
    }

    public class WallStickersPresenter: PresenterBase<IWallStickersView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallStickersPresenter");
        
        /// <summary>
        /// Passed to the table builder as the per-line count, together with the container size.
        /// </summary>
        private const float StickersInLine = 6.3f;
        private readonly TouchHook _touchHook;

        private readonly UIFactory _uiFactory;
        private readonly CancellationToken _stopToken;

        /// <summary>
        /// Created during construction, so it already exists when the button can first be clicked.
        /// </summary>
        private TableNode _scroll;

        public event Action<string> StickerSelected = _ => { };

        public WallStickersPresenter(PresenterParameters parameters,
            WallStickersPresenterParameters additionalParameters, 
            TouchHook.Factory touchHookFactory, 
            UIFactory uiFactory): base(parameters)
        {
            _uiFactory = uiFactory;
            _stopToken = additionalParameters.StopToken;
            View.EnableStickersButton();
            View.StickersBtnClicked += OnStickersBtnClicked;

            _touchHook = touchHookFactory($"{nameof(WallStickersPresenter)}");
            _touchHook.Canceled += OnTouchCanceled;
            _touchHook.AddIgnoredObjects(View.StickersHookIgnoredObjects);
            
            // Runs last, after the hook and button handlers are in place.
            SetupStickers(additionalParameters.SupportedStickers);
        }

        public void HidePanel()
        {
            _touchHook.Cancel();
        }
        
        private void SetupStickers(WallStickerImageModel[] supportedStickersAssetIds)
        {
            // The list model spans the whole array. A null array would throw on Length here.
            var dataModel = new WrappedListModel<WallStickerImageModel>(supportedStickersAssetIds, supportedStickersAssetIds.Length);
            var binding = CreateBinding();
            _scroll = CreateScroll(dataModel, binding);
            View.StickersContainer.AddChild(_scroll);
        }

        private DataViewBindingEx CreateBinding()
        {
            var binding = new DataViewBindingEx();
            binding.Bind<WallStickerImageModel, UI.Stickers.WallStickerInPanelView>();
            // The table gets each item view from this factory, and the factory wires the view's
            // click to OnStickerSelected.
            binding.RegisterViewFactory(StickerItemViewFactory);

            return binding;
        }

        private UI.Stickers.WallStickerInPanelView StickerItemViewFactory()
        {
            var itemView = _uiFactory.CreateAndInitialize<UI.Stickers.WallStickerInPanelView>();            
            itemView.StickerClicked += OnStickerSelected;
            return itemView;
        }

        private void OnStickerSelected(string assetId)
        {
            // The panel is closed by cancelling the hook before the selection is reported, so
            // listeners see the panel already closed.
            HidePanel();
            StickerSelected(assetId);
        }

        private TableNode CreateScroll(WrappedListModel<WallStickerImageModel> scrollDataModel, DataViewBindingEx binding)
        {
            var scroll = ModelViewUtils.CreateTableNode(View.StickersContainer.Game, binding, 
                View.StickersContainer.BoundingRect.Size(), StickersInLine);
            // The data model is set before Initialize so that the table builds its items from it.
            scroll.DataModel = scrollDataModel;
    
            scroll.Initialize();
            return scroll;
        }

        private void OnStickersBtnClicked()
        {
            // After the stop token is cancelled, clicks are logged as errors and ignored, and the
            // hook is not added.
            if (_stopToken.IsCancellationRequested)
            {
                Log.Error("Method OnStickersBtnClicked called, but _stopToken.IsCancellationRequested. return.");
                return;
            }
            
            _touchHook.Add();
            View.ShowStickersPanel();
            // Each opening scrolls the table back to its start.
            _scroll.ContentOffset = Vector2D.Zero;
        }

        private void OnTouchCanceled()
        {
            // The hook can be cancelled while the panel is closed, for example when HidePanel is
            // called from outside, so hiding happens only for an open panel.
            if (View.IsStickersOpened)
            {
                View.HideStickersPanel();
            }
        }

        protected override void OnViewDispose()
        {
            View.StickersBtnClicked -= OnStickersBtnClicked;

            // Unhooks and disposes the touch hook before the base class disposes the view.
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnTouchCanceled;
                _touchHook.Dispose();
            } 

            base.OnViewDispose();
        }
    }
}
