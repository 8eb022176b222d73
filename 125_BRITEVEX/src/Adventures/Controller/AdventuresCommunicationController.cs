/*
 * Answers the "GetAdventuresData" event-bus request with chapter data built from the adventures
 * service caches. The subscription is registered in OnInitialize and disposed in OnDispose. Each
 * request reads the cached map info first and falls back to the active mission of the cached lobby
 * info. It replies with the difficulty, the chapter asset key, a fixed background asset name and
 * the mission uid as an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.Adventures.Contracts;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;
using EventBus.Events.Data;
using static Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.Adventures.Controller {
    public class AdventuresCommunicationController : ControllerBase {
        private readonly IAdventuresService _adventuresService;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        private System.IDisposable _subscription;

        public AdventuresCommunicationController(IAdventuresService adventuresService, IEventBusSubscriber eventBusSubscriber) {
            _adventuresService = adventuresService;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize() {
            _subscription = _eventBusSubscriber.SubscribeRequest<UnitSerializable, AdventuresSelectedChapterData>(
                "BRITEVEX.Adventures",
                "GetAdventuresData",
                HandleDifficultyRequest
                );
        }

        protected override void OnStart() {
        }

        /// <summary>
        /// The request payload and token source are ignored. The reply is computed synchronously,
        /// so the returned task is already complete.
        /// </summary>
        private Task<AdventuresSelectedChapterData> HandleDifficultyRequest(UnitSerializable unit, CancellationTokenSource token) {
            string chapterMissionUid = GetChapterMissionUid();

            MissionFullInfoModel fullInfo = _adventuresService.GetAdventureMapCachedInfo();
            // The chapter id follows the same preference as the mission uid: the map cache when it
            // is not Empty, otherwise the active lobby mission.
            int chapterId = fullInfo != MissionFullInfoModel.Empty ? fullInfo.ChapterId : _adventuresService.GetAdventureLobbyCachedInfo().GetActiveMission().ChapterId;

            return Task.FromResult<AdventuresSelectedChapterData>(
                new AdventuresSelectedChapterData() {
                    SelectedDifficulty = _adventuresService.GetDifficulty,
                    ChapterAssetId = AdventuresAssetKeyBuilder.GetChapterAssetKey(chapterMissionUid, chapterId),
                    BackgroundAssetName = "background",
                    MissionUid = chapterMissionUid
                });
        }

        /// <summary>
        /// Returns the mission uid of the cached map info, else that of the lobby's active mission,
        /// else an empty string when both caches are Empty.
        /// </summary>
        private string GetChapterMissionUid() {
            MissionFullInfoModel fullInfo = _adventuresService.GetAdventureMapCachedInfo();
            if (fullInfo != MissionFullInfoModel.Empty) {
                return fullInfo.MissionUid;
            }

            MissionsShortInfoModel shortInfo = _adventuresService.GetAdventureLobbyCachedInfo();
            if (shortInfo == MissionsShortInfoModel.Empty) {
                return string.Empty;
            }

            return shortInfo.GetActiveMission().MissionUid;
        }

        protected override void OnStop() {
        }

        protected override void OnDispose() {
            // DisposeIfNotNull also covers a controller disposed before OnInitialize ran.
            _subscription.DisposeIfNotNull();
        }
    }
}
