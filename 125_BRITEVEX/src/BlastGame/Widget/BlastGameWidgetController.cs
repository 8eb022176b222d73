/*
 * Shows the blast game widget. On start it waits for the blast_game resources, fetches the current
 * blast game progress and skips games that are absent or already finished. It then loads the
 * progress icon, builds the view and registers it. After that it forwards two progress sources to
 * the view: live progress messages and refreshed progress models. WithWidgetRegistrator must be
 * called before start reaches widget creation. Clicks are published on the event bus, and the
 * view's timeout event unregisters the widget.
 */
using System.IO;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using XLog;
using EventBus;
using RemoteResources;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Widgets.API;
using static SF.Common.Logging.LogCategory;

namespace BRITEVEX.BlastGame.Widget
{
    public class BlastGameWidgetController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BlastGameWidgetController));
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPickGameMessagingService _pickGameMessagingService;
        private readonly IPickGameProgressService _pickGameProgressService;

        private BlastGameWidgetView _widgetView;
        private BlastGameWidgetModel _widgetModel;
        private IWidgetRegistrator _widgetRegistrator;
        private Stream _progressIconStream;
        private PickGameProgressInfoModel _progressInfo;

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        public BlastGameWidgetController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler, IEventBusPublisher eventBusPublisher, IDynamicAssetsService dynamicAssetsService, 
            IPickGameMessagingService pickGameMessagingService, IPickGameProgressService pickGameProgressService)
            : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _eventBusPublisher = eventBusPublisher;
            _dynamicAssetsService = dynamicAssetsService;
            _pickGameMessagingService = pickGameMessagingService;
            _pickGameProgressService = pickGameProgressService;
        }

        /// <summary>
        /// Fluent setter that returns this so it can be chained. Creation and removal both use the
        /// registrator, and OnDispose clears it.
        /// </summary>
        public BlastGameWidgetController WithWidgetRegistrator(IWidgetRegistrator widgetRegistrator)
        {
            _widgetRegistrator = widgetRegistrator;
            return this;
        }

        protected override void OnInitialize()
        {
        }
        
        /// <summary>
        /// The method is async void, so the base class cannot await it. After each await an
        /// IsControllerAlive check makes a controller that was stopped during loading do nothing
        /// further. Each failed check logs a message and leaves the widget uncreated.
        /// </summary>
        protected override async void OnStart()
        {
            var isLoaded = await _assetsHandler.RequestAndWait("blast_game", StopToken);

            if (!IsControllerAlive)
            {
                return;
            }
            
            if (!isLoaded)
            {
                Log.Error(LogCategory.Feature, "BlastGameWidgetController: Resources not loaded");
                return;
            }
            
            _progressInfo = await _pickGameProgressService.GetPickGameProgressInfo(PickGameType.BlastGame);

            if (!IsControllerAlive)
            {
                return;
            }
            
            // An equality match with the shared Empty instance means storage holds no blast game.
            if (_progressInfo == PickGameProgressInfoModel.Empty)
            {
                Log.Info(LogCategory.Feature, "BlastGameWidgetController: No active blast games in storage!");
                return;
            }

            // A finish time at or before the current UTC time means the game is over. For example,
            // a FinishTime equal to UtcNow already counts as finished.
            if (_progressInfo.FinishTime <= System.DateTime.UtcNow)
            {
                Log.Info(LogCategory.Feature, "BlastGameWidgetController: Blast is finished now!");
                return;
            }
            
            var isExternalResourcesLoaded = await LoadExternalResources();

            if (!IsControllerAlive)
            {
                return;
            }
            
            if (!isExternalResourcesLoaded)
            {
                Log.Error(LogCategory.Feature, "BlastGameWidgetController: External resources not loaded");
                return;
            }
            
            CreateBlastGameWidget(_progressIconStream);
        }

        /// <summary>
        /// Fetches the progress icon for the game's AssetId through the cache and stores it for
        /// CreateBlastGameWidget. Returns true only if the controller is still alive and a stream
        /// arrived.
        /// </summary>
        private async Task<bool> LoadExternalResources()
        {
            _progressIconStream = await _dynamicAssetsService.GetMediaAssetWithCache(_progressInfo.AssetId, BlastGameDynamicAssetsComposer.ProgressIcon,
                StopToken);

            if (!IsControllerAlive)
            {
                return false;
            }
            
            return _progressIconStream != null;
        }

        public void OnWidgetClicked()
        {
            _eventBusPublisher.Publish("BRITEVEX.Machines:LeftSidePanel", "LeftPanelTabClicked", LeftPanelType.BlastGame);
        }

        /// <summary>
        /// Subscriptions to progress updates are added last. Their handlers therefore always find
        /// _widgetView assigned.
        /// </summary>
        private void CreateBlastGameWidget(Stream progressIconStream)
        {
            _widgetModel = new BlastGameWidgetModel(_progressInfo.FinishTime, progressIconStream);
            _widgetView = UIFactory.CreateAndInitialize<BlastGameWidgetView>();
            _widgetView.WidgetClicked += OnWidgetClicked;
            _widgetView.BlastGameTimedOut += RemoveBlastGameWidget;
            _widgetView.SetProgress(_progressInfo.CurrentProgress);

            // A NullReferenceException is thrown here if WithWidgetRegistrator was not called
            // first.
            _widgetRegistrator.RegisterWidget(_widgetView, _widgetModel);
            
            _pickGameMessagingService.ProgressUpdatedAction += OnProgressUpdated;
            _pickGameProgressService.ProgressModelUpdated += RefreshProgress;
        }

        /// <summary>
        /// Replacing _progressInfo also changes the Guid that OnProgressUpdated matches messages
        /// against.
        /// </summary>
        private void RefreshProgress(PickGameProgressInfoModel model)
        {
            _progressInfo = model;
            _widgetView.SetProgress(model.CurrentProgress);
        }

        private async void OnProgressUpdated(PickGameProgressMessageModel model)
        {
            // Messages for another game are dropped. If _progressInfo is null, the
            // null-conditional yields null, so any message with a non-null Guid is dropped as
            // well.
            if (model.Guid != _progressInfo?.Guid)
            {
                Log.Info(LogCategory.Feature, "BlastGameProgress: wrong progress received!");
                return;
            }

            // Scales progress to the 0..1 range used by the bar. For example, Progress 30 with
            // Target 40 gives 0.75.
            var narrowedProgress = (float)(model.Progress / model.Target);
            await _widgetView.UpdateProgress(narrowedProgress);
            
            if (!IsControllerAlive)
            {
                return;
            }
            
            // Counts as complete when Progress is within 0.01 of Target or above it. For example,
            // 39.995 against 40 qualifies and switches the panel to its complete state.
            if (model.Progress.IsEqual(model.Target, 0.01) || model.Progress > model.Target)
            {
                _widgetView.SetProgress((float)model.Progress);
                _widgetView.XBlastProgress_Complete();
            }
        }

        /// <summary>
        /// Handler for the view's BlastGameTimedOut event, which fires when the countdown ends.
        /// </summary>
        private void RemoveBlastGameWidget()
        {
            _widgetRegistrator.UnregisterWidget(_widgetModel);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Removing a C# event handler that was never added does nothing. This cleanup therefore
        /// runs the same way even if start ended before the widget was created.
        /// </summary>
        protected override void OnDispose()
        {
            if (_widgetView != null)
            {
                _widgetView.WidgetClicked -= OnWidgetClicked;
                _widgetView.BlastGameTimedOut -= RemoveBlastGameWidget;
            }

            _widgetRegistrator = null;
            
            _pickGameMessagingService.ProgressUpdatedAction -= OnProgressUpdated;
            _pickGameProgressService.ProgressModelUpdated -= RefreshProgress;
        }
    }
}
