/*
 * Supplies clan lobby image banners built from the user-message repository. GetBanners keeps only
 * messages whose expiration lies in the future and remembers them. It then loads the banner scene
 * assets and builds one presenter and view per message, in order. The provider also listens to
 * repository updates and raises BannersUpdated when the clan lobby list no longer equals the
 * remembered set, so the caller can request banners again. Cancellation at any stage yields an
 * empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Src.Utils;
using SF.Common.Logging;
using SF.Common.Time;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using BRITEVEX.InApp.ClanBanner.Presenter;
using BRITEVEX.InApp.ClanBanner.Model;
using BRITEVEX.InApp.ClanBanner.View;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.ClanBanner.Provider
{
    public class ClanImageBannersProvider : IClanBannersProvider
    {
        private readonly IUserMessagesRepository _userMessagesRepository;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IDateTimeService _dateTimeService;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanImageBannersProvider));
        
        /// <summary>
        /// Starts with a no-op handler, so raising it needs no null check.
        /// </summary>
        public event Action BannersUpdated = () => {};

        /// <summary>
        /// Messages kept by the last GetBanners call, which OnUserMessagesUpdated compares with the
        /// repository; it starts empty.
        /// </summary>
        private UserMessageModel[] _messageModels = Array<UserMessageModel>.Empty;
        
        public ClanImageBannersProvider(
            IUserMessagesRepository userMessagesRepository,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory,
            IDateTimeService dateTimeService)
        {
            _userMessagesRepository = userMessagesRepository;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _dateTimeService = dateTimeService;

            // The subscription lasts until Dispose, which the owner has to call because the
            // container registers this type as externally owned.
            _userMessagesRepository.UserMessagesUpdated += OnUserMessagesUpdated;
        }
        
        public async Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken)
        {
            // Must be called on the main thread; Guard.EnsureThread checks this before the
            // repository is read.
            Guard.EnsureThread(Guard.ThreadType.Main);
            
            var activeMessages = new List<UserMessageModel>();
            foreach (var messageModel in _userMessagesRepository.ClanLobbyBanners)
            {
                // A message stays only if its expiration is strictly after now: one expiring 30 s
                // from now passes, while one expiring exactly now is dropped.
                if ((messageModel.ExpirationDate - _dateTimeService.UtcNow()).TotalSeconds > 0)
                {
                    activeMessages.Add(messageModel);
                }
            }
            _messageModels = activeMessages.ToArray();
            
            var result = await CreateBannerPresenters(_messageModels, stopToken);

            // Checked again so that a cancellation arriving after CreateBannerPresenters finishes
            // still yields an empty array.
            if (stopToken.IsCancellationRequested)
            {
                return Array.Empty<IClanBannerPresenter>();
            }

            return result;
        }

        private async Task<IClanBannerPresenter[]> CreateBannerPresenters(UserMessageModel[] messageModels, CancellationToken stopToken)
        {
            // Asset loading failure and cancellation are both logged as an error and produce no
            // banners.
            var loadingSuccess = await _assetsHandler.RequestAndWait(BannerSceneAssetsTag.ClanLobbyImageBanner, stopToken);
            if (!loadingSuccess || stopToken.IsCancellationRequested)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clans Lobby image banner assets weren't loaded.");
                return Array.Empty<IClanBannerPresenter>();
            }

            var presenters = new List<IClanBannerPresenter>();
            foreach (var model in messageModels)
            {
                // Presenters are created one after another, so banner order follows message order;
                // a null presenter is skipped below.
                var presenter = await _presenterFactory.CreateWithViewWithParamAsync<ClanImageBannerPresenter, ClanImageBannerView, UserMessageModel>(model, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    // The views created so far would otherwise be left undisposed once cancellation
                    // is noticed.
                    presenter?.Content?.Dispose(); // Destroy Views here!
                    // On cancellation, the view just created and every view built before it are
                    // disposed, and no presenter is returned.
                    foreach (var created in presenters)
                    {
                        created.Content?.Dispose();
                    }
                    return Array.Empty<IClanBannerPresenter>();
                }
                
                if (!(presenter is null))
                {
                    presenters.Add(presenter);
                }
            }
            
            return presenters.ToArray();
        }

        private void OnUserMessagesUpdated(IUserMessagesRepository repository)
        {
            if (_messageModels.IsEqual(repository.ClanLobbyBanners))
            {
                Log.Info("Clans: Ignore Clan Lobby banners update");
                return;
            }
            
            BannersUpdated();
        }

        public void Dispose()
        {
            _userMessagesRepository.UserMessagesUpdated -= OnUserMessagesUpdated;
        }
    }
}
