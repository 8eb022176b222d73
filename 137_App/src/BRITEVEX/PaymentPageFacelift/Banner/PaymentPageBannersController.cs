using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PaymentPageFacelift.API;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Threading;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.Banner
{
    /// <summary>
    /// Shows the payment page's banners (086's contract; 125's PaymentPageFacelift shows them on the page and is not
    /// in the build): when the page opens ("PaymentPageTopic"/"PaymentPageOpened"), the banners of each banner factory
    /// that can show, factories in order of Priority (lowest first), at most six, go into the session's banner strip
    /// and rotate there on the game thread, each for its RotationTime; when the page closes they are taken down.
    /// </summary>
    public class PaymentPageBannersController : ControllerBase
    {
        private const int MaxBannersAmount = 6;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageBannersController));

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IEnumerable<IPaymentPageFaceliftBannerContentFactory> _bannerFactories;
        private readonly PaymentPageBannerStrip _strip;
        private readonly IThreadEnvironment _gameThread;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private CancellationTokenSource _pageOpen;

        public PaymentPageBannersController(IEventBusSubscriber eventBusSubscriber,
            IEnumerable<IPaymentPageFaceliftBannerContentFactory> bannerFactories,
            PaymentPageBannerStrip strip,
            IThreadEnvironment gameThread)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _bannerFactories = bannerFactories;
            _strip = strip;
            _gameThread = gameThread;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<PaymentPageTemplateModel>(
                PaymentPageEvents.Topic, PaymentPageEvents.PaymentPageOpened, page => OnPaymentPageOpened()));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(
                PaymentPageEvents.Topic, PaymentPageEvents.PaymentPageClosed, OnPaymentPageClosed));
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            OnPaymentPageClosed();
        }

        private async void OnPaymentPageOpened()
        {
            var pageOpen = new CancellationTokenSource();
            Interlocked.Exchange(ref _pageOpen, pageOpen)?.Cancel();
            try
            {
                var banners = await CreateBanners(pageOpen.Token);
                if (banners.Count == 0 || pageOpen.IsCancellationRequested)
                    return;
                await _gameThread.MarshalAsync(() => _strip.Fill(banners));
                await Rotate(banners, pageOpen.Token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error("Payment page banners could not be shown", e);
            }
        }

        private void OnPaymentPageClosed()
        {
            var pageOpen = Interlocked.Exchange(ref _pageOpen, null);
            if (pageOpen == null)
                return;
            pageOpen.Cancel();
            _gameThread.MarshalAsync(_strip.Clear);
        }

        private async Task<List<PaymentPageBannerModel>> CreateBanners(CancellationToken token)
        {
            var banners = new List<PaymentPageBannerModel>();
            foreach (var factory in _bannerFactories.OrderBy(f => f.Priority))
            {
                if (!await factory.CanShow())
                    continue;
                banners.AddRange(await factory.CreateViews(token));
                token.ThrowIfCancellationRequested();
            }
            return banners.Take(MaxBannersAmount).ToList();
        }

        private async Task Rotate(IReadOnlyList<PaymentPageBannerModel> banners, CancellationToken token)
        {
            for (var index = 0; !token.IsCancellationRequested; index = (index + 1) % banners.Count)
            {
                var banner = banners[index];
                await _gameThread.MarshalAsync(() =>
                {
                    if (!token.IsCancellationRequested)
                        _strip.Show(banner);
                });
                if (banners.Count == 1)
                    return;
                await Task.Delay(banner.RotationTime, token);
            }
        }
    }
}
