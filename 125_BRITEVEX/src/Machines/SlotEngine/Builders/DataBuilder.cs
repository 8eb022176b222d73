/*
 * Keeps one mutable dictionary of named values for the art engine and exposes it as the Updated
 * message. OnInitialize must run first: it stores the start-game response as INITIAL and CURRENT,
 * and subscribes to slot-init events that add reel-position data. Each Build refreshes the
 * free-spin and autospin flags, picks the minigame numbers, moves CURRENT to PREVIOUS and
 * serializes the new response as CURRENT. The other methods save, delete or overwrite single keys.
 * SetGameEnvironment must be called before Build, which reads its SlotState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using JsonParser.Implementation;
using Linq.Extras;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;


namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class DataBuilder : IDataBuilder, IArtBuilder, IDisposable
    {
        public ArtEngineContext Context;
        public Message Updated { get; }
        /// <summary>
        /// True after OnInitialize or any Build, until Delete removes the key.
        /// </summary>
        public bool HasCurrent => _updated.ContainsKey("CURRENT");

        GameEnvironment _gameEnvironment;
        private Dictionary<string ,object> _updated = new Dictionary<string , object>();
        private PositionOnReelsEngineDto _position;
        private IEventBusService _eventBus;

        private IDisposable _disposable;

        public DataBuilder(IEventBusService eventBus)
        {
            Updated = new Message(_updated);
            Context = new ArtEngineContext();
            _eventBus = eventBus;
            // winIcons starts as an empty list, so the key exists from construction onward.
            _updated["winIcons"] = new List<Dictionary<string, int>>();
        }
        
        /// <summary>The same with no previous response or message (Build reads neither).</summary>
        public IDataMessage Build(SpinResponseEx spinResponse) => Build(spinResponse, null, null);

        public IDataMessage Build(SpinResponseEx spinResponse, SpinResponseEx prevResponse, IDataMessage resp)
        {           
            _updated["isFreeSpins"] = spinResponse.FreeSpins.Count > 0 || spinResponse.Spin.WasFreeSpin;
            // FreeSpinsCount is stored as a bool: true when the response lists any free spins.
            _updated["FreeSpinsCount"] = spinResponse.FreeSpins.Count > 0;            
            _updated["isAutospins"] =_gameEnvironment.SlotState.IsAutospins;
            // dimNumbers is computed before CURRENT changes, and it reads MINIGAME_CLICK from this
            // same store.
            _updated["dimNumbers"] = GetRandomNumbersForMinigame();
            // PREVIOUS takes the old CURRENT. If CURRENT was deleted it falls back to INITIAL, and
            // with neither key the indexer throws KeyNotFoundException.
            _updated["PREVIOUS"] = _updated.ContainsKey("CURRENT") ? _updated["CURRENT"] : _updated["INITIAL"];

            _updated["CURRENT"] = JsonObject.FromObject(spinResponse);

            return Updated;
        }

        /// <summary>
        /// For a response changed after Build, only the free-spin flags and CURRENT are refreshed.
        /// PREVIOUS, isAutospins and dimNumbers keep the values Build set.
        /// </summary>
        public void UpdatedCurrentAfterModify(SpinResponseEx spinResponse)
        {
            _updated["isFreeSpins"] = spinResponse.FreeSpins.Count > 0 || spinResponse.Spin.WasFreeSpin;
            _updated["FreeSpinsCount"] = spinResponse.FreeSpins.Count > 0;
            _updated["CURRENT"] = JsonObject.FromObject(spinResponse);
        }

        List<int> GetRandomNumbersForMinigame()
        {
            object choose;
            // Any exception while resolving the placeholder falls back to index 0, and a null
            // result also converts to 0.
            try
            {
                choose = SlotEngineExt.ModifyName("{MINIGAME_CLICK.Choose}", Updated);
            }
            catch
            {
                choose = 0;
            }            
            // The list starts as 0 through 4, and the initializer then appends 1 and 4, giving
            // seven entries. choose must lie in 0..6 or RemoveAt throws. For example, choose 2
            // removes the 2 and leaves 0,1,3,4,1,4 before Shuffle.
            var numbers = new List<int>(Enumerable.Range(0, 5)) { 1, 4 };
            numbers.RemoveAt(Convert.ToInt32(choose));
            numbers.Shuffle();
            return numbers;
        }

        public void Save(string key, object value)
        {
            _updated[key] = value;
        }

        public void SetGameEnvironment(GameEnvironment gameEnvironment)
        {
            _gameEnvironment = gameEnvironment;
        }

        public bool Delete(string key)
        {
            return _updated.Remove(key);
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
            // INITIAL and CURRENT refer to the same serialized object until the first Build
            // replaces CURRENT.
            _updated["INITIAL"] = JsonObject.FromObject(startGameResponse);
            _updated["CURRENT"] = _updated["INITIAL"];
            _disposable = _eventBus.Subscribe<FeatureDtoEvent>("ConfigEvents", "SlotInitEvent", SlotInitData);
        }

        void SlotInitData(FeatureDtoEvent eventData)
        {
            // Only SlotStateInitEvent payloads are stored: the engine-level position for index 0
            // and the full position DTO.
            if (eventData.SimpleEventData is SlotStateInitEvent slotStateInitEvent)
            {
                _updated["PositionOnReelsEngineDto"] = slotStateInitEvent.PositionOnReelsDto.GetPositionOnReelsEngineDto(0);
                _updated["PositionOnReelsDto"] = slotStateInitEvent.PositionOnReelsDto;
            }
        }

        public void UpdateBonusResponse(object response)
        {
            _updated["BONUS"] = JsonObject.FromObject(response);
        }

        public void MinigameClickResponse(object response)
        {
            _updated["MINIGAME_CLICK"] = JsonObject.FromObject(response);
        }

        public void UpdateMinigameResponse(SpinResponseEx response)
        {
            _updated["MINIGAME_UPDATE"] = JsonObject.FromObject(response);
        }

        public void Dispose()
        {
            _disposable?.Dispose();
        }
    }
}
