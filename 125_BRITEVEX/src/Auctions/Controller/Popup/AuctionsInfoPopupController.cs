/*
 * Loads the current auction's info pages and presents them as a paged popup. PrepareData shows an
 * overlay, updates the asset cache for the InfoModel asset, fetches the page media streams and
 * copies them into _pages keyed by 1-based page number, then disposes the overlay. When more than
 * one page is stored, CustomizePopup builds one dot per page plus two arrows and hands them to the
 * presenter as a single control array. SetPopupData passes _pages itself. Both steps read _pages,
 * so they depend on PrepareData having filled it, and OnDispose empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Info;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
        public class AuctionsInfoPopupController
                : AuctionsPopupController<AuctionsInfoPopupPresenter, AuctionsInfoPopup, IAuctionsInfoPopup>
        {
                private readonly IDynamicAssetsService _assetsService;
                private readonly IAuctionsService _auctionsService;
                private readonly IUIFactory _uiFactory;
                private readonly IOverlayFactory _overlayFactory;
                /// <summary>
                /// Page streams keyed by 1-based page number. Only ProcessLoadedPages fills it;
                /// CustomizePopup reads its count and SetPopupData passes it on.
                /// </summary>
                private readonly Dictionary<int, System.IO.Stream> _pages = new Dictionary<int, System.IO.Stream>();
        

                protected override string AssetsTag
                {
                        get { return "auctions_info"; }
                }

                public AuctionsInfoPopupController(IPresenterFactory presenterFactory,
                                                   ICommandFactory commandFactory,
                                                   IRemoteAssetsHandler assetsHandler,
                                                   IDynamicAssetsService assetsService,
                                                   IAuctionsService auctionsService,
                                                   IUIFactory uiFactory,
                                                   IOverlayFactory overlayFactory)
                        : base(presenterFactory, commandFactory, assetsHandler)
                {
                        _assetsService = assetsService;
                        _auctionsService = auctionsService;
                        _uiFactory = uiFactory;
                        _overlayFactory = overlayFactory;
                }

                protected override Task<bool> PrepareData()
                {
                        // The overlay covers the view while the cache update and the page
                        // downloads run, and the Finally at the end of the chain disposes it.
                        IDisposable overlay = _overlayFactory.Show(ViewContext);
                
                        // The cache for the auction's asset is updated, if needed, before
                        // LoadInfoPages reads media through it. LoadInfoPages runs through ThenIf
                        // with PredicateHelper.True, and ProcessLoadedPages decides the boolean
                        // result.
                        return _assetsService.UpdateAssetsCacheIfNeeded(new[] {_auctionsService.InfoModel.AssetId})
                                             .ThenIf(PredicateHelper.True,
                                                     LoadInfoPages,
                                                     null,
                                                     StopToken)
                                             .Then(ProcessLoadedPages,
                                                   StopToken)
                                             .Finally(() => overlay.Dispose());
                }

                /// <summary>
                /// Requests the media listed by GetInfoPagesList(0) for the InfoModel asset. The
                /// returned dictionary is keyed by names that ProcessLoadedPages looks up with
                /// GetInfoPage.
                /// </summary>
                private Task<Dictionary<string, System.IO.Stream>> LoadInfoPages()
                {
                        return _assetsService.GetMediaAssetsWithCache(_auctionsService.InfoModel.AssetId,
                                                                      AuctionsDynamicAssetsComposer.GetInfoPagesList(0),
                                                                      StopToken);
                }

                private Task<bool> ProcessLoadedPages(Dictionary<string, System.IO.Stream> pages)
                {
                        // A null or empty result fails preparation.
                        if (pages == null || pages.Count == 0)
                        {
                                return Task.FromResult(false);
                        }

                        // Pages must be numbered without gaps from 1 up to the number of loaded
                        // entries. For example, with 3 entries the keys for pages 1, 2 and 3 must
                        // all exist, so any misnamed entry leaves some page key missing.
                        for (int i = 1; i <= pages.Count; i++)
                        {
                                string pageKey = AuctionsDynamicAssetsComposer.GetInfoPage(i);

                                if (!pages.ContainsKey(pageKey))
                                {
                                        // A gap in the numbering discards the pages already
                                        // copied, so a failed call leaves _pages empty rather than
                                        // partly filled.
                                        _pages.Clear();
                                        return Task.FromResult(false);
                                }

                                _pages[i] = pages[pageKey];
                        }

                        return Task.FromResult(true);
                }

                protected override Task<bool> CustomizePopup()
                {
                        // With zero or one page no navigation is needed, so no dots or arrows are
                        // created and customization still succeeds.
                        if (_pages.Count <= 1)
                        {
                                return Task.FromResult(true);
                        }

                        // Dots are created first because CreateArrows checks them and
                        // ProcessArrows places them between the arrows. ProcessControls then
                        // validates the combined array.
                        return CreatePagesDots().Then(CreateArrows,
                                                      StopToken)
                                                .Then(ProcessControls,
                                                      StopToken);
                }

                private Task<AuctionsInfoPageDot[]> CreatePagesDots()
                {
                        return CreateMultipleViews<AuctionsInfoPageDot>(_pages.Count);
                }

                private Task<AuctionsInfoControl[]> CreateArrows(AuctionsInfoPageDot[] dots)
                {
                        // A null dot or a wrong count yields an empty array instead of an
                        // exception. ProcessControls then rejects it, because its length is not
                        // the page count plus 2.
                        if (dots.Length != _pages.Count || dots.Any(dot => dot == null))
                        {
                                return Task.FromResult(new AuctionsInfoControl[0]);
                        }

                        // Exactly two arrows are created: the first goes before the dots and the
                        // second after them.
                        return CreateMultipleViews<AuctionsInfoPageArrow>(2)
                                                .Then(arrows => ProcessArrows(arrows, dots),
                                                      StopToken);
                }

                private Task<AuctionsInfoControl[]> ProcessArrows(AuctionsInfoPageArrow[] arrows,
                                                                     AuctionsInfoPageDot[] dots)
                {
                        if (arrows.Length != 2 || arrows.Any(arrow => arrow == null))
                        {
                                return Task.FromResult(new AuctionsInfoControl[0]);
                        }

                        // Builds the order [first arrow, dot for page 1, ..., dot for page N, last
                        // arrow passed through AsLast]. For 3 pages that is 5 controls, and
                        // ForPage(i + 1) numbers the dots from 1 like the keys in _pages.
                        return Task.FromResult(dots.Each((d, i) =>
                        {
                                d.ForPage(i + 1);
                        }).Select(d => (AuctionsInfoControl) d)
                                .Prepend(arrows.First())
                                .Append(arrows.Last().AsLast())
                                .ToArray());
                }

                private Task<T[]> CreateMultipleViews<T>(int count)
                        where T : AuctionsInfoControl
                {
                        // All creation tasks start before any is awaited, so the views are created
                        // concurrently. Task.WhenAll yields them in the order they were added, and
                        // a count of 0 yields an empty array.
                        List<Task<T>> asyncs = new List<Task<T>>();

                        while (asyncs.Count < count)
                        {
                                asyncs.Add(_uiFactory.CreateAndInitializeAsync<T>(StopToken));
                        }

                        return Task.WhenAll(asyncs.ToArray());
                }

                private Task<bool> ProcessControls(AuctionsInfoControl[] controls)
                {
                        // Only N dots plus 2 arrows pass, so the empty arrays from the failure
                        // paths above fail here.
                        if (controls == null || controls.Length != _pages.Count + 2)
                        {
                                return Task.FromResult(false);
                        }

                        Presenter.WithPageControls(controls);

                        return Task.FromResult(true);
                }

                protected override void SetPopupData()
                {
                        // With a single page this is the only page data the presenter gets, since
                        // CustomizePopup added no controls.
                        Presenter.WithPages(_pages);
                }

                protected override void OnDispose()
                {
                        _pages.Clear();

                        base.OnDispose();
                }
        }
}
