/*
 * Fetches in-app messages for a trigger from the API service, optionally overrides their display
 * settings, and queues a repository update with duplicates removed. The update is marshaled
 * through the thread environment and not waited for, so Execute can return before the repository
 * changes.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Threading;
using SF.Common.Utils;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;

namespace BRITEVEX.InApp.Command
{
    public class PullUserMessagesForSpecifiedTriggerCommand : IPullUserMessagesForSpecifiedTriggerCommand
    {
        private readonly IInAppApiService _inAppApiService;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IUserMessagesRepository _userMessagesRepository;

        public PullUserMessagesForSpecifiedTriggerCommand(
            IInAppApiService inAppApiService,
            IThreadEnvironment threadEnvironment,
            IUserMessagesRepository userMessagesRepository)
        {
            _inAppApiService = inAppApiService;
            _threadEnvironment = threadEnvironment;
            _userMessagesRepository = userMessagesRepository;
        }

        public async Task<bool> Execute(InAppEventType inAppEventType, string eventValue = null, InAppModelSettings inAppModelSettings = null)
        {
            var inApps = await _inAppApiService.GetInAppsTask(inAppEventType, eventValue);
            // Without settings, the server values are kept; with them, every returned model gets
            // the same auto-close time, view context, showing behaviour and overlay factory.
            if (!(inAppModelSettings is null))
            {
                inApps.Each(
                    model =>
                        {
                            model.AutoCloseTimeInMilliseconds = inAppModelSettings.AutoCloseTimeInMilliseconds;
                            model.ViewContext = inAppModelSettings.CustomViewContext;
                            model.ShowingBehaviour = inAppModelSettings.CustomShowingBehavior;
                            model.OverlayFactory = inAppModelSettings.CustomOverlayFactory;
                        });
            }

            if (inApps.Any())
            {
                _threadEnvironment
                    .MarshalAsync(() => {_userMessagesRepository.UpdateMessages(FilterDuplicate(inApps), _userMessagesRepository.EmptyRemoveList, false);});
            }

            // True whenever the service returned any message, even if all of them are later
            // filtered out as duplicates.
            return inApps.Any();
        }

        /// <summary>
        /// Runs inside the marshaled lambda, so it compares against the clan lobby banners and news
        /// feed as they are when the update executes.
        /// </summary>
        private UserMessageModel[] FilterDuplicate(UserMessageModel[] userMessages) =>
            userMessages
                .FilterDuplicateMessages(_userMessagesRepository.ClanLobbyBanners)
                .FilterDuplicateMessages(_userMessagesRepository.NewsFeed);
    }
}
