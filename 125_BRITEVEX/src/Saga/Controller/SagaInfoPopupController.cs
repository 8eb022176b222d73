/*
 * Builds the saga info popup from a series of image pages taken from the "saga_common_assets"
 * bundle. PrepareData refreshes the bundle cache while an overlay is shown, loads up to six page
 * streams and copies them into _pages, keyed by page number starting at 1. TrySetData hands the
 * pages to the presenter. When there are two or more pages, it also creates one dot per page plus
 * two arrows and passes them on as one ordered control list.
 */
using Linq.Extras;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Assets;
using BRITEVEX.Saga.View.Info;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.View;
using XLog;

namespace BRITEVEX.Saga.Controller
{
    public class SagaInfoPopupController : SagaPopupControllerBase<SagaInfoPopupPresenter, SagaInfoPopup, ISagaInfoPopup>
    {
        /// <summary>
        /// Upper bound on how many page names are requested from the bundle.
        /// </summary>
        private const int MaxPages = 6;

        private readonly IDynamicAssetsService _assetsService;
        /// <summary>
        /// Maps page number, starting at 1, to its image stream; ProcessLoadedPages fills it and
        /// TrySetData reads it.
        /// </summary>
        private readonly Dictionary<int, Stream> _pages = new Dictionary<int, Stream>();
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;

        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaInfoPopupController));
        protected override string AssetsTag => "saga_info_popup";

        public SagaInfoPopupController(
            Presenters.Presenter.IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            IDynamicAssetsService assetsService,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory) : base(presenterFactory, assetsHandler)
        {
            _assetsService = assetsService;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
        }

        protected override Task<bool> PrepareData()
        {
            // The Finally step disposes the overlay once the chain ends, so it is hidden after
            // both success and failure.
            var overlay = _overlayFactory.Show(ViewContext);
            return _assetsService.UpdateAssetsCacheIfNeeded(new[] { "saga_common_assets" })
                .ThenIf(
                    () => true,
                    LoadInfoPages,
                    null,
                    StopToken)
                .Then(ProcessLoadedPages, StopToken)
                .Finally(() => overlay.Dispose());
        }

        private Task<bool> ProcessLoadedPages(Dictionary<string, Stream> pages)
        {
            if (pages == null || pages.Count == 0)
            {
                return Task.FromResult(false);
            }

            // Pages must be numbered from 1 without gaps. For example, three returned streams must
            // be keyed by the names for pages 1, 2 and 3; if the name for page 2 is missing, what
            // was copied so far is cleared and the step fails.
            for (var i = 1; i <= pages.Count; i++)
            {
                var page = SagaDynamicAssets.GetInfoPage(i);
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
            // A single page, or none, needs no navigation controls, so setup succeeds right away.
            if (_pages.Count <= 1)
            {
                return Task.FromResult(true);
            }

            return CreatePagesDots()
                .Then(CreateArrows, StopToken)
                .Then(ProcessControls, StopToken);
        }
        
        private Task<SagaInfoPageDot[]> CreatePagesDots()
        {
            return CreateMultipleViews<SagaInfoPageDot>(_pages.Count);
        }

        private Task<SagaInfoControl[]> CreateArrows(SagaInfoPageDot[] dots)
        {
            // If the dot count is wrong or any dot failed to be created, an empty control list is
            // returned, which ProcessControls then rejects.
            if (dots.Length != _pages.Count || dots.Any(dot => dot == null))
            {
                return Task.FromResult(new SagaInfoControl[] { });
            }
            
            return CreateMultipleViews<SagaInfoPageArrow>(2)
                .Then(arrows => ProcessArrows(arrows, dots), StopToken);
        }

        private Task<SagaInfoControl[]> ProcessArrows(SagaInfoPageArrow[] arrows, SagaInfoPageDot[] dots)
        {
            if (arrows.Length != 2 || arrows.Any(arrow => arrow == null))
            {
                return Task.FromResult(new SagaInfoControl[] { });
            }
            
            // The resulting order is the first arrow, then dots for pages 1 to n, then the last
            // arrow marked as last; for example, four pages give six controls.
            return Task.FromResult(dots
                .Each((d, i) => d.ForPage(i + 1))
                .Select(d => (SagaInfoControl) d)
                .Prepend(arrows.First())
                .Append(arrows.Last().AsLast())
                .ToArray());
        }

        /// <summary>
        /// All views are requested at once and awaited together, so the result keeps request order;
        /// a count of 0 yields an empty array.
        /// </summary>
        private Task<T[]> CreateMultipleViews<T>(int count) where T : SagaInfoControl
        {
            var tasks = new List<Task<T>>();
            while (tasks.Count < count)
            {
                tasks.Add(_uiFactory.CreateAndInitializeAsync<T>(StopToken));
            }
                
            return Task.WhenAll(tasks.ToArray());
        }
        
        private Task<bool> ProcessControls(SagaInfoControl[] controls)
        {
            // Expects one dot per page plus two arrows. Any other length, such as the empty list
            // from a failed creation, makes TrySetData report failure.
            if (controls == null || controls.Length != _pages.Count + 2)
            {
                return Task.FromResult(false);
            }
            
            Presenter.WithPageControls(controls);
            return Task.FromResult(true);
        }
        
        private Task<Dictionary<string, Stream>> LoadInfoPages()
        {
            // Requests the names of pages 1 to MaxPages in one call; the returned dictionary's
            // size sets the page count that ProcessLoadedPages checks.
            return _assetsService.GetMediaAssetsWithCache("saga_common_assets", SagaDynamicAssets.GetInfoPagesList(MaxPages), StopToken, true);
        }
    }
}
