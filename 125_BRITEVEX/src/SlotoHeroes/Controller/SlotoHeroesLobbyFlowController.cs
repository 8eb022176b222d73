/*
 * Updates lobby labels from the feature's cached init data, but only once two independent signals
 * have both arrived: the service's init event and the "FaceliftArenaInitialized" notification on
 * the "BRITEVEX.Arena" bus channel. Each signal sets its own flag and then calls
 * TryUpdateLobbyIcons, so they may arrive in either order. That method re-reads the cached init
 * data and passes its machine ids to the games repository. The flags are never reset, so once both
 * are set, every later init event triggers another label update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable.Messages;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Types.Attributes.Autofac;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SlotoHeroes.Contracts;
using BRITEVEX.SlotoHeroes.Data.Messaging;
using BRITEVEX.SlotoHeroes.Service;
using XLog;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesLobbyFlowController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesLobbyFlowController");

        private readonly IGamesProvider _gamesProvider;
        private readonly ISlotoHeroesService _slotoHeroesService;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Set by InitByMessage, whether it runs from the service event or from the cache replay in
        /// OnInitialize; nothing clears it.
        /// </summary>
        private bool _isInitMessageReceived;
        /// <summary>
        /// Set only by the arena notification; TryUpdateLobbyIcons does nothing until both this
        /// flag and the init flag are true.
        /// </summary>
        private bool _isFaceliftArenaInited;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SlotoHeroesLobbyFlowController(
            IEventBusService eventBusService,
            ISlotoHeroesService slotoHeroesService,
            IGamesProvider gamesProvider
            )
        {
            _eventBusService = eventBusService;
            _slotoHeroesService = slotoHeroesService;
            _gamesProvider = gamesProvider;
        }
        
        protected override void OnInitialize()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesLobbyFlowController - OnInitialize");
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Arena", "FaceliftArenaInitialized", OnFaceliftArenaInitialized));
            
            _slotoHeroesService.OnInitMessageReceived += InitByMessage;
            // A non-null cache means the init message arrived before the handler was attached, so
            // it is replayed here rather than missed.
            if (_slotoHeroesService.GetInitDataFromCache() != null)
            {
                InitByMessage();
            }
        }

        protected override void OnStart()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesLobbyFlowController - OnStart");
            // Removing first keeps a single handler when the one from OnInitialize is still attached.
            _slotoHeroesService.OnInitMessageReceived -= InitByMessage;
            _slotoHeroesService.OnInitMessageReceived += InitByMessage;
        }

        protected override void OnStop()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesLobbyFlowController - OnStop");
            // The arena subscription stays until OnDispose, but the init handler is removed here,
            // and OnStart attaches it again on a restart.
            _slotoHeroesService.OnInitMessageReceived -= InitByMessage;
        }

        private void InitByMessage()
        {
            _isInitMessageReceived = true;
            TryUpdateLobbyIcons();
        }

        private void OnFaceliftArenaInitialized()
        {
            _isFaceliftArenaInited = true;
            TryUpdateLobbyIcons();
        }

        private void TryUpdateLobbyIcons()
        {
            // Whichever signal arrives second does the update; e.g. if init comes first it sets
            // its flag and returns here, and the later arena event passes the check.
            if (_isInitMessageReceived && _isFaceliftArenaInited)
            {
                var initDto = _slotoHeroesService.GetInitDataFromCache();

                // The machine ids come from the cache, not from the event, so each update uses the
                // latest cached list; a null DTO or an empty list is logged and nothing is sent.
                if (initDto == null || initDto.machines.IsNullOrEmpty())
                {
                    Log.Error(LogCategory.Feature, "incorrect cachedInitData");
                    return;
                }

                UpdateLobbyIcons(initDto.machines.ToList());
            }
        }

        private void UpdateLobbyIcons(List<int> machinesList)
        {
            _gamesProvider.GamesRepository.UpdateSlotoHeroesLabels(machinesList);
        }

        protected override void OnDispose()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesLobbyFlowController - OnDispose");
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
