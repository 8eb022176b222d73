/*
 * Runs one fake-reels provider per engine of a multi-engine slot, keyed by the integers in
 * Configs. Each key selects the game config, the slot params and the icon enumerator for its
 * engine, so every key must be present in all three. On initialize, each config is set up and a
 * provider is built for it. That provider then gets the start-game response, the init rules and
 * initial reels. Bonus-game info from the event bus is copied into every provider's rules data.
 * While started, state-machine events go to all providers in list order, and a restore step runs
 * ahead of each spin.
 */
using System;
using RulesConfig = BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.Provider;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public class FakeReelsConfiguratorComponent : SlotComponentBase
    {
        private readonly IBetRange _betRange;
        /// <summary>
        /// Filled once in OnInitialize in Configs enumeration order; every handler walks the list
        /// in that order.
        /// </summary>
        private readonly List<IFakeReelsProvider> _fakeReelsProviders = new List<IFakeReelsProvider>();
        private readonly MultiEngineReelConfigComponent _configComponent;
        private readonly Random _random;
        private readonly IPromotionEnabledProvider _promotionEnabledProvider;
        /// <summary>
        /// Event-bus subscriptions, disposed and cleared in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _service;
        private readonly IMultiEngineIconEnumerator _iconEnumerator;

        public FakeReelsConfiguratorComponent(Game game, MultiEngineReelConfigComponent configComponent,
            PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange, IEventBusService service, IMultiEngineIconEnumerator iconEnumerator)
        {
            _configComponent = configComponent;
            _promotionEnabledProvider = promotionEnabledProvider;
            _betRange = betRange;
            _random = game.Random;
            _service = service;
            _iconEnumerator = iconEnumerator;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Must be set before OnInitialize; a null value makes the foreach in InitConfigs throw,
        /// and an empty dictionary yields no providers, so every handler then does nothing.
        /// </summary>
        public Dictionary<int, IFakeReelsConfig> Configs { get; set; }

        protected override void OnInitialize()
        {
            InitConfigs();
            // The query is evaluated lazily, so each provider is created just before it is added
            // and initialized, not all at once up front.
            foreach (var fakeReelsProvider in 
                from fakeReelsConfig in Configs select new FakeReelsProvider(_iconEnumerator.IconEnumerators[fakeReelsConfig.Key], fakeReelsConfig.Value, StartGameResponse))
            {
                _fakeReelsProviders.Add(fakeReelsProvider);
                fakeReelsProvider.ApplyStartGameResponse();
                fakeReelsProvider.ApplyInitRules();
                // Null is passed as the initial reels, unlike the single-engine component, which
                // passes its GetInitialReels result.
                fakeReelsProvider.SetEnumeratorInitialReels(null);
            }
            // Subscribed in OnInitialize rather than OnStart, so bonus info keeps arriving while
            // stopped, until OnDispose.
            _subscriptions.Add(_service.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameInfo", ReceiveBonusGameInfo));
        }

        protected override void OnStart()
        {
            base.OnStart();
            Subscribe();
        }

        protected override void OnStop()
        {
            base.OnStop();
            Unsubscribe();
        }

        private void InitConfigs()
        {
            // Example: the entry with key 1 is initialized with GameConfigs[1] and SlotsParams[1],
            // while the random, promotion provider and bet range are shared by all entries.
            foreach (var config in Configs)
                config.Value.Initialize(GameEnvironment.GameConfigs[config.Key],
                    _configComponent.SlotsParams[config.Key], StartGameResponse, _random, _promotionEnabledProvider,
                    _betRange);
        }

        private void Subscribe()
        {
            StateMachine.BeginMakeRequest.ParamedEntering += OnSpin;
            StateMachine.MakeRequest.ParamedEntered += OnResponse;
            StateMachine.Stop.Entered += RestoreFakeReels;
        }

        private void Unsubscribe()
        {
            StateMachine.BeginMakeRequest.ParamedEntering -= OnSpin;
            StateMachine.MakeRequest.ParamedEntered -= OnResponse;
            StateMachine.Stop.Entered -= RestoreFakeReels;
        }

        /// <summary>
        /// Each stage runs across all providers before the next one begins: all switch to actual
        /// reels, then all before hooks run, then all corrections, then all after hooks.
        /// </summary>
        private void OnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            CheckStateChange(current, previous, RulesConfig.RulesModeType.Response);
            BeforeCorrectReelOnResponse(current, previous);
            CorrectFakeReels(RulesConfig.RulesModeType.Response);
            AfterCorrectReelOnResponse(current, previous);
        }

        /// <summary>
        /// Unlike OnResponse, a spin first restores every provider, then switches to actual reels
        /// in Spin mode with no flag gating it.
        /// </summary>
        private void OnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            RestoreFakeReels();
            CheckStateChange(current, previous, RulesConfig.RulesModeType.Spin);
            BeforeCorrectReelOnSpin(current, previous);
            CorrectFakeReels(RulesConfig.RulesModeType.Spin);
            AfterCorrectReelOnSpin(current, previous);
        }

        private void CheckStateChange(SpinResponseEx current, SpinResponseEx previous, RulesConfig.RulesModeType modeType)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.ChangeFakeReelsToActual(current, previous, modeType);
        }

        private void RestoreFakeReels()
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.RestoreFakeReelsAction();
        }

        private void BeforeCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.BeforeCorrectReelOnResponse(current, previous);
        }

        private void AfterCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.AfterCorrectReelOnResponse(current, previous);
        }

        private void BeforeCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.BeforeCorrectReelOnSpin(current, previous);
        }

        private void AfterCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.AfterCorrectReelOnSpin(current, previous);
        }

        private void CorrectFakeReels(RulesConfig.RulesModeType rulesMode)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.CorrectFakeReels(rulesMode);
        }

        /// <summary>
        /// The same object is stored under the key BonusGameInfo in each provider's rules data.
        /// </summary>
        private void ReceiveBonusGameInfo(object obj)
        {
            foreach (var fakeReelsProvider in _fakeReelsProviders)
                fakeReelsProvider.RulesData.SetDataValue("BonusGameInfo" , obj);
        }

        /// <summary>
        /// Ends the event-bus subscriptions; the state-machine handlers are removed separately in
        /// OnStop.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
