/*
 * Keeps one Cards Received presentation matched to the current view context. OnStart builds a
 * presentation and then subscribes to view context changes; every change rebuilds it, and OnStop
 * unsubscribes and disposes it, so at most one exists at a time. No presentation is built when
 * there is no view context or it is no longer alive. Before each build, asset loading starts
 * without being awaited: success sets the loading-state flag, while a false result or an exception
 * is only logged.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Feature;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap
{
    public class CardsReceivedController : UIControllerWithResultBase<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedController));

        private readonly ICardsReceivedBuilder _cardsReceivedBuilder;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ILoadCardsReceivedAssetsCommand _loadCardsReceivedAssetsCommand;
        private readonly ICardsReceivedLoadingStateStorageMutable _loadingStateStorage;

        private PresentationRoot _cardReceive;

        public CardsReceivedController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            ICardsReceivedBuilder cardsReceivedBuilder, IObservableViewContext observableViewContext,
            ILoadCardsReceivedAssetsCommand loadCardsReceivedAssetsCommand,
            ICardsReceivedLoadingStateStorageMutable loadingStateStorage)
            : base(uiFactory, overlayFactory: overlayFactory)
        {
            _cardsReceivedBuilder = cardsReceivedBuilder;
            _observableViewContext = observableViewContext;
            _loadCardsReceivedAssetsCommand = loadCardsReceivedAssetsCommand;
            _loadingStateStorage = loadingStateStorage;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            CreatePresentation();
            // The first presentation is built before the handler is attached, so only later
            // changes trigger a rebuild.
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }

        protected override void OnStop()
        {
            // Unsubscribing before the reset keeps a late change from building a new presentation
            // after the controller has stopped.
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
            ResetPresentation();
        }

        protected override void OnDispose()
        {
        }

        private void OnViewContextChanged()
        {
            CreatePresentation();
        }

        private void CreatePresentation()
        {
            // The old presentation is disposed before the view context is checked, so a dead or
            // missing context leaves no presentation at all.
            ResetPresentation();

            var viewContext = _observableViewContext.ViewContext;
            
            if (viewContext == null || !viewContext.IsAlive)
            {
                return;
            }

            // Loading is not awaited: the presentation is built right away, and the load result
            // arrives later through the continuations.
            LoadAssets();

            CreatePresentation(viewContext);
        }

        private void ResetPresentation()
        {
            _cardReceive?.Dispose();
            _cardReceive = null;
        }

        private void CreatePresentation(IViewContext viewContext)
        {
            var context = new CardsReceivedContext(viewContext);
            _cardReceive = _cardsReceivedBuilder.Build(context);
        }

        private void LoadAssets()
        {
            // StopToken is passed to the command and to both continuations.
            _loadCardsReceivedAssetsCommand.Execute(StopToken)
                .Then(OnAssetsLoaded, StopToken)
                .Catch(OnAssetsLoadError, StopToken);
        }

        private void OnAssetsLoaded(bool loaded)
        {
            if (!loaded)
            {
                Log.Error("CRS Assets not loaded");
                return;
            }

            // This only ever sets the flag to true; nothing in this controller clears it.
            _loadingStateStorage.AssetsLoaded = true;
        }

        private Task<Unit> OnAssetsLoadError(Exception ex)
        {
            Log.Error("CRS Assets failed to load", ex);
            // Returning a Unit result lets the chain end normally after the error has been logged.
            return Task.FromResult(Unit.Nothing);
        }
    }
}
