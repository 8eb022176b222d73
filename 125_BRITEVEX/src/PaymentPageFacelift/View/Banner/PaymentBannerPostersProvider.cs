/*
 * Loads and caches one web image node per payment banner message id. The provider subscribes to
 * repository updates when it is built. When IsEqual reports that the payment banner set differs
 * from the stored one, it starts loads for ids not yet cached. ResolvePoster either starts a load
 * or awaits the stored task for that id, then wraps the cached node in a poster. Dispose detaches
 * the update handler.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Threading;
using XLog;
using Monosyne;
using SF.Common.Network;
using BRITEVEX.Analytics;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Model;
using SF.Common.UI.Controls.V3;
using System.Collections.Generic;
using BRITEVEX.InApp.API.UserMessages;

namespace BRITEVEX.PaymentPageFacelift.View.Banner
{
    public class PaymentBannerPostersProvider : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PaymentBannerPostersProvider");
        
        private readonly Game _game;
        private readonly WebImageLoader _imageLoader;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IUserMessagesRepository _userMessagesRepository;

        private ConcurrentDictionary<long, WebImageNode> _cache = new ConcurrentDictionary<long, WebImageNode>();
        private ConcurrentDictionary<long, Task<bool>> _loadTasks = new ConcurrentDictionary<long, Task<bool>>();
        private InApp.API.Model.UserMessageModel[] _userMessages = new InApp.API.Model.UserMessageModel[0];

        public PaymentBannerPostersProvider(Game game, WebImageLoader imageLoader, SlotomaniaAnalytics analytics, IUserMessagesRepository userMessagesRepository)
        {
            _game = game;
            _imageLoader = imageLoader;
            _analytics = analytics;
            _userMessagesRepository = userMessagesRepository;
            _userMessagesRepository.UserMessagesUpdated += UserMessagesUpdated;
        }

        public void Dispose()
        {
            _userMessagesRepository.UserMessagesUpdated -= UserMessagesUpdated;
        }

        private void UserMessagesUpdated(IUserMessagesRepository repository)
        {
            // An update equal to the last stored set is only logged. Otherwise the new set is
            // stored and loads start without being awaited, so ResolvePoster can later await the
            // pending tasks.
            if(_userMessages.IsEqual(repository.PaymentBanners) == false)
            {
                _userMessages = repository.PaymentBanners;                
                foreach (var message in _userMessages)
                {
                    if(_cache.ContainsKey(message.Id) == false)
                    {
                        LoadPoster(message);
                    }
                }
            }
            else
            {
                Log.Info("Ignore banners update");
            }
        }

        private Task<bool> LoadPoster(InApp.API.Model.UserMessageModel poster)
        {
            var webImage = new WebImageNode(_game, _imageLoader, true);
            var tcs = new TaskCompletionSource<bool>();
            // The handler is attached before Url is assigned, so a Loaded raised during that
            // assignment still completes the task with its success flag.
            webImage.Loaded += (success) =>
            {
                tcs.SetResult(success);
            };
            webImage.Url = poster.Url;
            _cache.TryAdd(poster.Id, webImage);
            _loadTasks.TryAdd(poster.Id, tcs.Task);
            return tcs.Task;
        }

        public async Task<PosterModel> ResolvePoster(InApp.API.Model.UserMessageModel poster, CancellationToken token)
        {
            bool loaded;
            if(_cache.ContainsKey(poster.Id) == false)
            {
                loaded = await LoadPoster(poster);
            }
            else
            {
                // Reusing the stored task means a second caller for the same id waits on the first
                // load instead of starting another.
                loaded = await _loadTasks[poster.Id];
            }

            // Each call wraps the same cached node in a new PaymentLobbyBanner, whose Dispose
            // disposes that shared node. A failed load yields null.
            return loaded == false ? null : new PosterModel(new PaymentLobbyBanner(_cache[poster.Id]), poster);
        }
    }
}
