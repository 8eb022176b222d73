/*
 * Loads the info popup's page images from dynamic assets and hands them, with page navigation
 * controls, to the presenter. PrepareData refreshes the asset cache, fetches the pages and stores
 * them by 1-based page number in `_pages`, showing an overlay during loading. TrySetData then
 * passes the pages to the presenter. With two or more pages, it creates one dot per page and two
 * arrows, then passes them as a single ordered control list. Any missing page or failed view
 * creation makes the step return false.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Dashes.Bar.Assets;
using BRITEVEX.Dashes.Bar.View.InfoPopup;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarInfoPopupController : DashesPopupControllerBase<DashesBarInfoPopupPresenter, DashesBarInfoPopup, IDashesBarInfoPopup>
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly DashesBarInfoPopupAssetsConfiguration _assetsConfiguration;
        /// <summary>
        /// Holds page streams keyed from 1 to the page count, filled only when every expected page
        /// was found.
        /// </summary>
        private readonly Dictionary<int, Stream> _pages = new Dictionary<int, Stream>();
        
        public DashesBarInfoPopupController(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler, IDynamicAssetsService assetsService, IUIFactory uiFactory, IOverlayFactory overlayFactory, DashesBarInfoPopupAssetsConfiguration assetsConfiguration) : base(presenterFactory, assetsHandler)
        {
            _assetsService = assetsService;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _assetsConfiguration = assetsConfiguration;
        }

        protected override string AssetsTag => "dashes_info_popup";
        
        protected override Task<bool> PrepareData()
        {
            // The overlay covers the popup while loading, and `Finally` removes it whether loading
            // succeeds or fails.
            var overlay = _overlayFactory.Show(ViewContext);

            // The predicate always returns true, so the pages are requested after the cache
            // update.
            return _assetsService
                .UpdateAssetsCacheIfNeeded(new[] { _assetsConfiguration.AssetId })
                .ThenIf(() => true, LoadInfoPages, null, StopToken)
                .Then(ProcessLoadedPages, StopToken)
                .Finally(() => overlay.Dispose());
        }

        private Task<Dictionary<string, Stream>> LoadInfoPages()
        {
            return _assetsService.GetMediaAssetsWithCache(_assetsConfiguration.AssetId,
                DashesBarDynamicAssets.GetInfoPagesList(0), StopToken);
        }

        /// <summary>
        /// Expects page names for numbers 1 to the returned count. For example, three returned
        /// entries must include the names for pages 1, 2 and 3. A missing name clears any pages
        /// already copied and returns false.
        /// </summary>
        private Task<bool> ProcessLoadedPages(Dictionary<string, Stream> pages)
        {
            if (pages == null || pages.Count == 0)
            {
                return Task.FromResult(false);
            }

            for (var i = 1; i <= pages.Count; i++)
            {
                var page = DashesBarDynamicAssets.GetInfoPage(i);
                if (!pages.ContainsKey(page))
                {
                    _pages.Clear();
                    return Task.FromResult(false);
                }

                _pages[i] = pages[page];
            }
            
            return Task.FromResult(true);
        }
        
        protected override Task<bool> TrySetData()
        {
            Presenter.WithPages(_pages);

            // Zero or one page needs no dots or arrows, and this still counts as success.
            if (_pages.Count <= 1)
            {
                return Task.FromResult(true);
            }

            return CreatePagesDots()
                .Then(CreateArrows, StopToken)
                .Then(ProcessControls, StopToken);
        }

        private Task<DashesInfoPageDot[]> CreatePagesDots()
        {
            return CreateMultipleViews<DashesInfoPageDot>(_pages.Count);
        }

        private Task<DashesInfoControl[]> CreateArrows(DashesInfoPageDot[] dots)
        {
            // The dots must match the page count with none null. Otherwise an empty array is
            // passed on, which ProcessControls rejects.
            if (dots.Length != _pages.Count || dots.Any(dot => dot == null))
            {
                return Task.FromResult(new DashesInfoControl[0]);
            }

            return CreateMultipleViews<DashesInfoPageArrow>(2)
                .Then(arrows => ProcessArrows(arrows, dots), StopToken);
        }

        private Task<DashesInfoControl[]> ProcessArrows(DashesInfoPageArrow[] arrows, DashesInfoPageDot[] dots)
        {
            if (arrows.Length != 2 || arrows.Any(arrow => arrow == null))
            {
                return Task.FromResult(new DashesInfoControl[0]);
            }
                
            // Orders the controls as first arrow, dots numbered from 1, then the last arrow marked
            // with `AsLast`. Three pages give arrow, dot 1, dot 2, dot 3, arrow.
            return Task.FromResult(dots
                .Each((d, i) => d.ForPage(i + 1))
                .Select(d => (DashesInfoControl)d)
                .Prepend(arrows.First())
                .Append(arrows.Last().AsLast())
                .ToArray());
        }

        /// <summary>
        /// Starts all view creations at once. `Task.WhenAll` keeps the results in the order they
        /// were started, and a count of zero gives an empty array.
        /// </summary>
        private Task<T[]> CreateMultipleViews<T>(int count) where T : DashesInfoControl
        {
            List<Task<T>> createViewTasks = new List<Task<T>>();
            while (createViewTasks.Count < count)
            {
                createViewTasks.Add(_uiFactory.CreateAndInitializeAsync<T>(StopToken));
            }

            return Task.WhenAll(createViewTasks.ToArray());
        }

        private Task<bool> ProcessControls(DashesInfoControl[] controls)
        {
            // A valid list is the page dots plus two arrows. For example, four pages need six
            // controls.
            if (controls == null || controls.Length != _pages.Count + 2)
            {
                return Task.FromResult(false);
            }

            Presenter.WithPageControls(controls);
            return Task.FromResult(true);
        }

        protected override void OnDispose()
        {
            _pages.Clear();
            base.OnDispose();
        }
    }
}
