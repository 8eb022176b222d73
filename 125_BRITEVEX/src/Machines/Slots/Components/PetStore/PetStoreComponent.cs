/*
 * Builds an InGameStoreInitDto from component config once at initialization, choosing between
 * game-type-prefixed and plain keys. It publishes that DTO whenever the slot's state machine takes
 * any of three transitions out of init, including the free-spin and bonus recovery paths. It also
 * relays PetBook open requests to the store topic. InitData must run before OnInitialize, because
 * ParseConfig reads _config and needs it then.
 */
using System;
using EventBus.Extensions;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components.PetStore
{
    /// <summary>
    /// Sends the in-game store its init data when the slot leaves init, and opens the store on
    /// "BRITEVEX.OpenPetStore".
    /// </summary>
    public class PetStoreComponent : SlotComponentBase
    {
        private readonly BRITEVEX.Games.API.Games.IGamesRepository _gameRepository;
        private readonly global::EventBus.IEventBusService _eventBusService;
        /// <summary>
        /// Stored by InitData and read only once, in OnInitialize.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _config;
        private BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences.Dto.InGameStoreInitDto _inGameStoreInitDto;
        /// <summary>
        /// Event-bus subscriptions owned by this component; OnDispose releases them.
        /// </summary>
        private readonly System.Collections.Generic.List<System.IDisposable> _subscribes = new System.Collections.Generic.List<System.IDisposable>();

        public PetStoreComponent(global::EventBus.IEventBusService eventBusService, BRITEVEX.Games.API.Games.IGamesProvider gameProvider)
        {
            _eventBusService = eventBusService;
            _gameRepository = gameProvider.GamesRepository;
        }

        public override void InitData(System.Collections.Generic.Dictionary<string, object> data)
        {
            _config = data;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Parsing happens here and not in InitData, because it also needs GameId and the games
            // repository.
            _inGameStoreInitDto = ParseConfig(_config);
            // All three init-exit transitions share one handler, so the store receives the same
            // init message whichever way the slot leaves init.
            this.StateMachine.InitToIdle.Triggered+= OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered+= OnInitTriggered;
            this.StateMachine.InitToBonusRecovery.Triggered+= OnInitTriggered;
            _subscribes.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetStore", OpenPetStore));
        }

        protected override void OnDispose()
        {
            this.StateMachine.InitToIdle.Triggered-= OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered-= OnInitTriggered;
            this.StateMachine.InitToBonusRecovery.Triggered-= OnInitTriggered;
            // DisposeAll is followed by Clear, so a later dispose finds nothing left to release.
            _subscribes.DisposeAll();
            _subscribes.Clear();
            base.OnDispose();
        }
        
        private void OpenPetStore()
        {
            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.ShowInGameStore");
        }

        private void OnInitTriggered(Monosyne.Events.Event e)
        {
            // The same DTO, parsed once at initialize, is republished on every init exit.
            _eventBusService.SerializeAndPublish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InitInGameStore", _inGameStoreInitDto);
        }

        private BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences.Dto.InGameStoreInitDto ParseConfig(System.Collections.Generic.Dictionary<string, object> data)
        {
            // The prefix comes from the game model for this component's GameId.
            var prefix = GetGameTypePrefix(_gameRepository.GetById(this.GameId));
            var resourceTag = System.Convert.ToString(GetData(data, "petStoreResourceTag", prefix));
            var storeId = System.Convert.ToString(GetData(data, "petStoreId", prefix));
            return new BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences.Dto.InGameStoreInitDto(){
                AssetsTag = resourceTag,
                StoreId = storeId
            };
        }

        private string GetGameTypePrefix(BRITEVEX.Games.API.Model.GameModel gameModel)
        {
            var gamePrefix = string.Empty;
            // Adventure room is checked first, so a game flagged as both takes "slotoQuest_"; a
            // game with neither flag gets no prefix.
            if (gameModel.IsAdventureRoom)
            {
                gamePrefix = "slotoQuest_";
            }
            else if (gameModel.IsEvteriaClub)
            {
                gamePrefix = "slotoClub_";
            }

            return gamePrefix;
        }

        private object GetData(System.Collections.Generic.Dictionary<string, object> data, string key, string prefix)
        {
            // With prefix "slotoClub_" and key "petStoreId", this looks up "slotoClub_petStoreId"
            // first and falls back to "petStoreId" if that key is absent.
            var prefixKey = prefix + key;
            var useKey = data.ContainsKey(prefixKey) ? prefixKey : key;
            // When neither key is present, the Dictionary indexer throws KeyNotFoundException.
            return data[useKey];
        }
    }
}
