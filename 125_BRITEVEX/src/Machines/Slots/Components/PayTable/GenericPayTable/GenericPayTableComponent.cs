/*
 * Shows the pay table as a set of downloaded image pages when any exist, and otherwise falls back
 * to the single-scene popup of DefaultPayTableComponent. OnInitialize builds the dynamic asset id
 * from ResourceId, refreshes that asset's cache and starts requesting the holder popup resource.
 * On open, GetPages loads the numbered page images in order under a loading overlay. ShowPayTable
 * then waits for the holder resource, creates a GenericPayTablePopup and shows it with those
 * pages. After each await it stops if the controller is no longer alive or disposal was requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core;
using EventBus;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.TextResources;
using XLog;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;

namespace BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable
{
    public class GenericPayTableComponent : DefaultPayTableComponent
    {
        /// <summary>
        /// Tag of the remote resource holding the page popup; requested in OnInitialize and awaited
        /// again in ShowPayTable.
        /// </summary>
        protected const string PayTableHolderResourceTag = "GenericPayTable";
        /// <summary>
        /// Matches names that start with "page" followed by digits, ignoring case; the digits give
        /// the page order.
        /// </summary>
        private const string PageNameRegExpPattern = @"^page(\d+)";
        private static readonly Logger Logger = LogManager.Default.GetLogger("GenericPayTableComponent");

        /// <summary>
        /// For a ResourceId of 12 the asset id becomes "payTablePages_12".
        /// </summary>
        protected const string AssetIdPattern = "payTablePages_{0}";
        private const string NoRemoteResourceErrorTextPattern = "Can't download paytable holder remote asset by tag '{0}'";

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly Game _game;
        /// <summary>
        /// Set in OnInitialize; ShowPayTable reads it, so pages can only be found after
        /// initialization has run.
        /// </summary>
        private string _assetId;

        public GenericPayTableComponent(IOverlayFactory loadingOverlayFactory, 
            IEventBusSubscriber eventBusSubscriber, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, Game game, IPayTableAssistant payTableAssistant = null) : base(loadingOverlayFactory, eventBusSubscriber, payTableAssistant)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _game = game;
        }

        protected override async Task ShowPayTable(AbstractNode sound)
        {
            var pages = await GetPages(_assetId);
            if (!IsControllerAlive || DisposeToken.IsCancellationRequested) return;

            // With no pages the base ShowPayTable shows the popup from CreatePaytablePopup, which
            // subclasses may override.
            if (pages.Count == 0)
            {
                await base.ShowPayTable(sound);
                return;
            }

            // The holder resource was requested in OnInitialize; this waits for it, or fails,
            // before the popup can be created.
            var isAssetDownloaded = await _remoteAssetsHandler.RequestAndWait(PayTableHolderResourceTag, StopToken);
            if (!IsControllerAlive || DisposeToken.IsCancellationRequested) return;

            if (isAssetDownloaded)
            {
                var popup = await _uiFactory.CreateAndInitializeAsync<GenericPayTablePopup>(StopToken);
                if (!IsControllerAlive || DisposeToken.IsCancellationRequested) return;

                await this.CreateAndShowPopup(LoadingOverlayFactory,
                    () => popup
                        .WithSoundsScene(sound)
                        .WithPages(pages.ToArray()),
                    showingBehavior: GetShowingBehavior());
            }
            else
            {
                // When the download fails, nothing is shown; only the error is logged.
                Logger.Error(LogCategory.Machine, string.Format(NoRemoteResourceErrorTextPattern, PayTableHolderResourceTag));
            }
        }

        /// <summary>
        /// OnInitialize returns at the first await, so the cache update can still be running when
        /// the component goes on to other work. The holder resource is requested only after the
        /// cache update completes.
        /// </summary>
        protected override async void OnInitialize()
        {
            base.OnInitialize();
            _assetId = string.Format(AssetIdPattern, ResourceId);
            await _dynamicAssetsService.UpdateAssetsCache(_assetId);
            _remoteAssetsHandler.RequestResources(PayTableHolderResourceTag);
        }

        protected async Task<List<ImageStreamNode>> GetPages(string assetId)
        {
            var pages = new List<ImageStreamNode>();
            // The overlay stays up until every page has been fetched or the loop exits early.
            using (LoadingOverlayFactory.Show(ViewContext))
            {
                var assetNames = GetSortedPageAssetNames(assetId);

                foreach (var value in assetNames)
                {
                    var stream = await _dynamicAssetsService.GetMediaAssetWithCache(assetId, value.Item2);

                    // Pages whose stream comes back null are left out, so the page count can be
                    // lower than the number of matching names.
                    if (stream != null)
                    {
                        // On stop or dispose the pages loaded so far are returned, and
                        // ShowPayTable then returns without showing them.
                        if (!IsControllerAlive || DisposeToken.IsCancellationRequested) return pages;

                        var img = new ImageStreamNode(_game);
                        img.SetStream(stream);

                        pages.Add(img);
                    }
                }
            }

            return pages;
        }

        /// <summary>
        /// Orders by the parsed number rather than by name, so "page2" comes before "page10". Names
        /// that do not match the pattern are left out, and entries with equal numbers keep their
        /// original order because OrderBy is stable.
        /// </summary>
        private IReadOnlyList<Tuple<int, string>> GetSortedPageAssetNames(string assetId)
        {
            var sortedItems = new List<Tuple<int, string>>();

            var assetNames = _dynamicAssetsService.GetAssetNames(assetId);

            foreach (var assetName in assetNames)
            {
                var pageNameRegex = Regex.Match(assetName, PageNameRegExpPattern, RegexOptions.IgnoreCase);

                if (pageNameRegex.Success)
                {
                    // A digit run too large for an int makes Convert.ToInt32 throw
                    // OverflowException.
                    sortedItems.Add(new Tuple<int, string>(Convert.ToInt32(pageNameRegex.Groups[1].Value), assetName));
                }
            }

            return sortedItems.OrderBy(tuple => tuple.Item1).ToList();
        }

        private Task<OperationResult<GenericPopupResult>> ShowErrorPopup(string errorText)
        {
            return this.CreateAndShowPopup(LoadingOverlayFactory, () =>
                _uiFactory.CreateAndInitialize<GenericPopup>().WithOneButton(
                    AppResources.Popups_btnName_Ok, AppResources.Popups_title_OopsEMark, errorText));
        }

        /// <summary>
        /// Gives the same behavior choice as the base ShowPayTable: null in the game view context,
        /// otherwise snapshot-back scaled to the game view.
        /// </summary>
        private IShowingBehavior<AbstractNode> GetShowingBehavior()
        {
            if (!UseGlobalViewContext)
            {
                return null;
            }

            return
                ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior()
                    .ConfigureScale(setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X);
        }
    }
}
