/*
 * Holds per-board Pachinko state in one object: the board id, a thread-safe cache of path sets
 * keyed by string, a map from config pin ids to asset pin ids, the current game model, the board
 * config and a playback scale. Callers fill it through the Set and Add methods and read it through
 * the properties. Dispose drops the model and config references but leaves the path cache and pin
 * map in place.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Pachinko.DataStorage
{
    public class PachinkoDataStorage : System.IDisposable
    {
        public readonly string BoardId;
        public readonly ConcurrentDictionary<string, BRITEVEX.Pachinko.Model.Path.PachinkoPathsDto> PathsCache;
        private readonly Dictionary<int, int> _configPinIdToAssetPinId;
        private BRITEVEX.Pachinko.Service.Model.PachinkoGameModel _gameModel;
        private BRITEVEX.Pachinko.Model.Config.PachinkoBoardConfigDto _boardConfig;
        private float _playbackScale;

        public BRITEVEX.Pachinko.Service.Model.PachinkoGameModel GameModel => _gameModel;
        public BRITEVEX.Pachinko.Model.Config.PachinkoBoardConfigDto BoardConfig => _boardConfig;
        public float PlaybackScale => _playbackScale;

        public PachinkoDataStorage(string boardId)
        {
            BoardId = boardId;
            _configPinIdToAssetPinId = new Dictionary<int, int>();
            PathsCache = new ConcurrentDictionary<string, BRITEVEX.Pachinko.Model.Path.PachinkoPathsDto>();
            // Starts from PachinkoGameModel.Empty so GameModel is non-null before the first
            // SetGameModel; BoardConfig stays null and PlaybackScale stays 0 until set.
            _gameModel = BRITEVEX.Pachinko.Service.Model.PachinkoGameModel.Empty;
            _boardConfig = null;
        }

        public void AddRewardPin(int configPinId, int assetPinId)
        {
            // Throws ArgumentException if this configPinId was already added.
            _configPinIdToAssetPinId.Add(configPinId, assetPinId);
        }

        public int[] GetAssetPinIds()
        {
            // Returns only the asset ids, sorted ascending; for example, values 5, 2, 9 give [2,
            // 5, 9].
            return _configPinIdToAssetPinId.Values.OrderBy(id => id).ToArray();
        }

        public int GetAssetPinId(int configPinId)
        {
            // Throws KeyNotFoundException for a config pin id never passed to AddRewardPin.
            return _configPinIdToAssetPinId[configPinId];
        }

        public void SetGameModel(BRITEVEX.Pachinko.Service.Model.PachinkoGameModel gameModel)
        {
            _gameModel = gameModel;
        }

        public void SetBoardConfig(BRITEVEX.Pachinko.Model.Config.PachinkoBoardConfigDto boardConfig)
        {
            _boardConfig = boardConfig;
        }

        public void UpdateGameModel(BRITEVEX.Pachinko.Service.Model.PachinkoDropBallModel dropModel)
        {
            // Passes the current model to the builder without reassigning _gameModel; after
            // Dispose that model is null.
            BRITEVEX.Pachinko.Service.Model.Builder.PachinkoGameModelBuilder.UpdateGameModelWithDroppedBall(_gameModel, dropModel);
        }

        public void SetPlaybackScale(float scale)
        {
            _playbackScale = scale;
        }

        public void Dispose()
        {
            // Only the model and config are released; BoardId, PathsCache and the pin map keep
            // their contents.
            _gameModel = null;
            _boardConfig = null;
        }
    }
}
