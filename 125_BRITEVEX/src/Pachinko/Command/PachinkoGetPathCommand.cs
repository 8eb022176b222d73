/*
 * Picks the route a dropped ball follows on the board and returns it as a built, rescaled path.
 * Execute lays out the drop's hit counts in the board's asset pin order. GetPaths either reads a
 * bundled JSON for the classic board or fetches a web path keyed by start, bucket and hit counts,
 * and keeps successful results in the storage's shared dictionary. A valid set has at least one
 * path and collisions on each path; one of its paths is picked at random. A failed load or a
 * failed check logs an error and yields PachinkoPath.Empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DynamicConfig;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Model.Path;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Simulation.Model;
using BRITEVEX.Pachinko.Simulation.Model.Builder;
using XLog;

namespace BRITEVEX.Pachinko.Command
{
    public class PachinkoGetPathCommand
    {
        private readonly PachinkoPathBuilder _pachinkoPathBuilder;
        private readonly PachinkoJsonConfigLoader _configLoader;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicConfig _dynamicConfig;
        private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoGetPathCommand");

        public PachinkoGetPathCommand(PachinkoPathBuilder pachinkoPathBuilder, PachinkoJsonConfigLoader configLoader, 
            ICommandFactory commandFactory, IDynamicConfig dynamicConfig)
        {
            _pachinkoPathBuilder = pachinkoPathBuilder;
            _configLoader = configLoader;
            _commandFactory = commandFactory;
            _dynamicConfig = dynamicConfig;
        }
        
        public async Task<PachinkoPath> Execute(int startIndex, PachinkoDataStorage dataStorage, PachinkoBallModel dropBallModel)
        {
            int[] allPins = dataStorage.GetAssetPinIds();
            int[] pinHits = new int[allPins.Length];
            for (int i = 0; i < allPins.Length; i++)
            {
                int configPinId = dataStorage.GameModel.RewardPins[i].Id;
                PachinkoRewardPinHitModel pinModel = dropBallModel.PinHits.FirstOrDefault(p => p.Id == configPinId);
                // Each reward pin's config id is mapped to its asset id and then to that id's
                // slot. Example: with allPins [7, 3, 9] and a reward pin whose asset id is 9, its
                // hits go to pinHits[2]. A pin missing from the drop result gets 0.
                int realPinConfigIndex = allPins.IndexOf(dataStorage.GetAssetPinId(configPinId));
                pinHits[realPinConfigIndex] = pinModel?.Hits ?? 0;
            }

            string boardType = dataStorage.GameModel.BoardType;
            int bucketIndex = dropBallModel.BucketIndex;
            PachinkoPathsDto pathsDto = await GetPaths(startIndex, boardType, bucketIndex, pinHits, dataStorage.PathsCache);
            if (pathsDto == null)
            {
                Log.Error($"Failed to find path for start:{startIndex} on board {boardType} to bucket {bucketIndex}" +
                          $" with pins {string.Join("_", pinHits)}");
                return PachinkoPath.Empty;
            }

            if (!IsPachinkoPathsDtoValid(pathsDto))
            {
                Log.Error($"The path for start:{startIndex} on board {boardType} to bucket {bucketIndex}" +
                          $" with pins {string.Join("_", pinHits)} is invalid");
                return PachinkoPath.Empty;
            }
            
            // The upper bound of Random.Next is exclusive, so the index falls in
            // 0..paths.Length-1. The validation above guarantees there is at least one path.
            int pathIndex = new Random().Next(0, pathsDto.paths.Length);
            Log.Info($"Building path index {pathIndex} from {startIndex} to {dropBallModel.BucketIndex}");
            PachinkoPath path = _pachinkoPathBuilder.Build(pathsDto, dataStorage.BoardConfig, pathIndex);
            path = _commandFactory.Get<PachinkoAdjustPathScaleCommand>().Execute(path, dataStorage.PlaybackScale);

            return path;
        }

        private Task<PachinkoPathsDto> GetPaths(int startIndex, string board, int endIndex, int[] throwPinHits, 
            ConcurrentDictionary<string, PachinkoPathsDto> pathCache)
        {
            // The classic board reads a fixed per-socket asset and ignores the cache setting and
            // the hit counts.
            if (board == "pachinko-classic")
            {
                return _configLoader.LoadFromAsset<PachinkoPathsDto>($"Pachinko/Socket{startIndex}/json/path{endIndex}.json");
            }

            string cache = _dynamicConfig.TryGet("pachinko:path_cache", out string c) ? "?cache=" + c : string.Empty;

            return GetWebPathWithCache(startIndex, board, endIndex, throwPinHits, cache, pathCache);
        }

        private async Task<PachinkoPathsDto> GetWebPathWithCache(int startIndex, string board, 
            int endIndex, int[] throwPinHits, string requestCache, ConcurrentDictionary<string, PachinkoPathsDto> pathCache)
        {
            // Example: board "heat", start 2, bucket 5, hits [0, 1, 3] and no path_cache setting
            // give "/board_heat/path2_5_0_1_3.json". When the setting exists, its "?cache=" suffix
            // is appended. The same string serves as the web path and the dictionary key.
            string pathKey = $"/board_{board}/path{startIndex}_{endIndex}_{string.Join("_", throwPinHits)}.json{requestCache}";
            if (pathCache.ContainsKey(pathKey))
            {
                return pathCache[pathKey];
            }

            PachinkoPathsDto dto = await _configLoader.LoadFromWeb<PachinkoPathsDto>(pathKey);
            // A null result from a failed load is not cached, so a later call retries the fetch.
            if (dto != null)
            {
                // TryAdd keeps an existing entry. If two calls fetch the same key at once, the
                // first result stored stays cached, and each caller still gets its own result.
                pathCache.TryAdd(pathKey, dto);
            }
            return dto;
        }

        private static bool IsPachinkoPathsDtoValid(PachinkoPathsDto dto)
        {
            if (dto.paths.IsNullOrEmpty())
            {
                Log.Warn("paths is empty");
                return false;
            }

            // A single path without collisions rejects the whole set instead of being filtered
            // out.
            if (dto.paths.Any(p => p.collisions.IsNullOrEmpty()))
            {
                Log.Warn("some path has no collisions");
                return false;
            }

            return true;
        }
    }
}
