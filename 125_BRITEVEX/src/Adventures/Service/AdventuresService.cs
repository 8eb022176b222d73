/*
 * Fetches adventure data from the adventures API, turns it into models with the model builder, and
 * caches the latest lobby and map models for synchronous reads. Each remote call is wrapped by the
 * execution strategies with a null fallback (an empty result for packages), and a null DTO is
 * treated as failure: the cache is reset to Empty and an error is logged. Loading a map first
 * makes sure every machine its steps reference is known to the games repository, running the
 * machines update command when one is missing. It then fetches info for the card packages offered
 * by paid steps and builds the model from both.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Adventures.API.API;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.API.Dto.FullInfo;
using BRITEVEX.Adventures.API.Dto.ShortInfo;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Utils;
using XLog;
using Core.Utils;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SlotoCards.API.Commands.Params;
using BRITEVEX.SlotoCards.API.Model;

#endregion

namespace BRITEVEX.Adventures.Service
{
    public class AdventuresService : IAdventuresService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresService");

        private readonly IExecutionStrategies           _executionStrategies;
        private readonly AdventuresModelBuilder    _modelBuilder;
        private readonly IAdventuresApi                 _adventuresApi;
        private readonly IGamesProvider                 _gamesProvider;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// Cached results of the last map and lobby updates; both start as Empty and are replaced
        /// on every update, whether it succeeds or fails.
        /// </summary>
        private MissionFullInfoModel  _missionFullInfoModel  = MissionFullInfoModel.Empty;
        private MissionsShortInfoModel _missionsShortInfoModel = MissionsShortInfoModel.Empty;

        public AdventuresService(IExecutionStrategies executionStrategies, AdventuresModelBuilder modelBuilder, IAdventuresApi adventuresApi, IGamesProvider gamesProvider, GenericCommandProxy commandProxy)
        {
            _modelBuilder       = modelBuilder;
            _adventuresApi          = adventuresApi;
            _gamesProvider = gamesProvider;
            _commandProxy = commandProxy;
            _executionStrategies = executionStrategies;
        }

        public bool IsFeatureOn => true;

        /// <summary>
        /// Reads the priority of the cached map model, so it follows the last
        /// UpdateAdventureMapInfo call, or Empty after ResetFullInfo.
        /// </summary>
        public int GetDifficulty => _missionFullInfoModel.Priority;

        public async Task<MissionsShortInfoModel> UpdateAdventureLobbyInfo()
        {
            // ConfigureAwait(false) lets the rest of the method, including the cache write, run
            // off the caller's context.
            var missionsInfoDto = await Exec.AsyncBlock(() => _adventuresApi.GetMissionsShortInfo())
                                       .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(MissionInfoDto[])))
                                       .Build().ConfigureAwait(false);
            if (missionsInfoDto != null)
            {
                _missionsShortInfoModel = _modelBuilder.BuildShortInfoModel(missionsInfoDto);
            }
            else
            {
                _missionsShortInfoModel = MissionsShortInfoModel.Empty;
                Log.Error($"There were problems to receive general information about adventures.");
            }

            return _missionsShortInfoModel;
        }

        public async Task<MissionFullInfoModel> UpdateAdventureMapInfo(long missionId, CancellationToken cancellationToken)
        {
            // An already cancelled request returns Empty without touching the cache. Cancellation
            // is checked again only in GetPackageIds, so a mission fetched before cancellation is
            // still built and cached, just without package info.
            if (cancellationToken.IsCancellationRequested)
            {
                return await Task.FromResult(MissionFullInfoModel.Empty);
            }
            
            var missionFullInfoDto = await Exec.AsyncBlock(() => _adventuresApi.GetMissionsFullInfo(missionId))
                                          .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(MissionFullInfoDto)))
                                          .Build().ConfigureAwait(false);
            if (missionFullInfoDto != null)
            {
                // These steps run in order: the machines check, then the package lookup, each
                // awaited before the model is built from the DTO and the package info.
                await UpdateAdventuresMachines(missionFullInfoDto);
                var allPackagesInfo = await GetPackageIds(missionFullInfoDto, cancellationToken);
                _missionFullInfoModel = _modelBuilder.BuildFullInfoModel(missionFullInfoDto, allPackagesInfo);
            }
            else
            {
                _missionFullInfoModel = MissionFullInfoModel.Empty;
                Log.Error($"There were problems to receive full information about advneture with id {missionId}.");
            }

            return _missionFullInfoModel;
        }

        /// <summary>
        /// Collects the machine id of every machine step. For example, steps machine(12),
        /// premiumSale, machine(40) give [12, 40], and the update command runs only if the
        /// repository reports either one unavailable.
        /// </summary>
        private async Task UpdateAdventuresMachines(MissionFullInfoDto dto)
        {
            List<int> ids = new List<int>();
            foreach (StepDto step in dto.steps)
            {
                if (step.type == AdventuresStepType.machine)
                {
                    // Machine steps must carry AdventureMachineStepDataDto data; data of any other
                    // type makes this cast throw.
                    var machineStepData = (AdventureMachineStepDataDto)step.data;
                    var machineId = machineStepData.machineId;
                    ids.Add(machineId);
                }

            }
            if (!_gamesProvider.GamesRepository.IsAllMachineIdsAvailable(ids.ToArray()))
            {
                await UpdateMachines();
            }
        }

        private Task UpdateMachines()
        {
            // Asks the machines service, through the command proxy, to update "adventures"
            // machines into the same repository that the availability check read.
            var updateParams = new UpdateMachinesCommandParams
                               {
                                   MachineType = "adventures", GamesRepository = _gamesProvider.GamesRepository
                               };

            return _commandProxy.Execute("BRITEVEX.Games:MachinesService", "UpdateMachines", updateParams);
        }

        /// <summary>
        /// Gathers card-package ids from the rewards of premiumSale and starterPack steps only. For
        /// example, one premiumSale step with CardsReward rewards for packages 7 and 9 yields ["7",
        /// "9"], sent in a single GetCollectiblesPackagesInfo command. Duplicate ids are kept.
        /// </summary>
        private async Task<AllPackagesInfoDto> GetPackageIds(MissionFullInfoDto missionFullInfoDto,
                                                                      CancellationToken   cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return AllPackagesInfoDto.Empty;
            }
            
            var packageIds = new List<string>();
            foreach (var stepDto in missionFullInfoDto.steps)
            {
                var type = stepDto.type;
                if (type == AdventuresStepType.premiumSale || type == AdventuresStepType.starterPack)
                {
                    var data = (AdventurePaystationStepDataDto)stepDto.data;
                    foreach (var reward in data.rewards)
                    {
                        if (reward.skuId == AdventuresRewardSkuIdType.CardsReward)
                        {
                            var cardsRewardData = (BRITEVEX.Adventures.API.Dto.Rewards.CardsRewardDto)reward.data;
                            packageIds.Add(cardsRewardData.packageId.ToString());
                        }
                    }
                }
            }

            // As with cancellation, no command is sent when no step offers a card reward.
            if (packageIds.Count == 0)
            {
                return AllPackagesInfoDto.Empty;
            }

            var parameters = new GetCollectiblesPackagesInfoCommandParams { PackageIds = packageIds.ToArray() };
            // The fallback is cast to object to match the result type of the wrapped call, and the
            // final cast expects the command to return an AllPackagesInfoDto.
            var packagesInfo = await Exec.AsyncBlock(() => _commandProxy.Execute("BRITEVEX.SlotoCards",
                                            "GetCollectiblesPackagesInfo",
                                            parameters))
                                     .With(func => _executionStrategies.ReturnOnRecoverableException(func, (object)AllPackagesInfoDto.Empty))
                                     .Build().ConfigureAwait(false);

            return (AllPackagesInfoDto)packagesInfo;
        }

        /// <summary>
        /// Touches neither cache. A null DTO yields ProceedResultModel.Failed here, while the stub
        /// service returns Empty.
        /// </summary>
        public async Task<ProceedResultModel> ProceedAdventure(long missionId)
        {
            var proceedResultDto = await Exec.AsyncBlock(() => _adventuresApi.ProceedWithMission(missionId))
                                       .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(ProceedResultDto)))
                                       .Build().ConfigureAwait(false);
            if (proceedResultDto != null)
            {
                return _modelBuilder.BuildProceedResultModel(proceedResultDto);
            }

            Log.Error($"Unable to receive reward result of adventure with id {missionId}.");
            return ProceedResultModel.Failed;
        }
        
        /// <summary>
        /// Clears only the map cache; the lobby cache keeps its last value.
        /// </summary>
        public void ResetFullInfo()
        {
            _missionFullInfoModel = MissionFullInfoModel.Empty;
        }

        /// <summary>
        /// Returns the cached model without a request; it is Empty until UpdateAdventureLobbyInfo
        /// has run.
        /// </summary>
        public MissionsShortInfoModel GetAdventureLobbyCachedInfo()
        {
            return _missionsShortInfoModel;
        }

        public MissionFullInfoModel GetAdventureMapCachedInfo()
        {
            return _missionFullInfoModel;
        }
    }
}
