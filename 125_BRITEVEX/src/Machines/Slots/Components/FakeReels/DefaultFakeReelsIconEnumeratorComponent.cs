/*
 * Drives one fake-reels provider from the base game's state machine and answers the icon
 * enumerator's reel queries from that provider. OnInitialize runs in a fixed order. It initializes
 * the config first, stores the enumerator that the config supplies in GameEnvironment, and only
 * then builds the provider around that enumerator. The provider is then given the start-game
 * response, the init rules and the initial reels. While started, the component relays three events
 * to the provider: entering BeginMakeRequest, entering MakeRequest, and entering Stop. Most steps
 * inside those relays are virtual one-line forwards that subclasses can extend.
 */
using System;
using RulesConfig = BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.Provider;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public class DefaultFakeReelsIconEnumeratorComponent : IconEnumeratorComponent
    {
        /// <summary>
        /// When true, reels are switched to actual ones on both spin and response, and the response
        /// switch uses the ResponseChangeFakeReelsOnResponse mode; when false, only the response
        /// switches them, in Response mode.
        /// </summary>
        public bool UseChangeFakeReelsOnResponse;

        protected readonly IBetRange BetRange;
        protected readonly Random Random;
        protected readonly IPromotionEnabledProvider PromotionEnabledProvider;

        /// <summary>
        /// Assigned through the write-only Config property and needed before OnInitialize, which
        /// calls Initialize and reads IconEnumeratorProvider on it.
        /// </summary>
        protected IFakeReelsConfig FakeReelsConfig;
        /// <summary>
        /// Null until OnInitialize creates it, so CurrentReelSet, CommonRulesData and every event
        /// handler rely on initialization having run.
        /// </summary>
        protected IFakeReelsProvider FakeReelsProvider;

        public DefaultFakeReelsIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider,
            IBetRange betRange)
        {
            PromotionEnabledProvider = promotionEnabledProvider;
            BetRange = betRange;
            Random = game.Random;
        }

        public IFakeReelsConfig Config
        {
            set => FakeReelsConfig = value;
        }

        protected ReelsModelUnit CurrentReelSet => FakeReelsProvider.ReelSet;

        protected IRuleData CommonRulesData => FakeReelsProvider.RulesData;

        protected void InitConfig()
        {
            // Only the first entry of GameConfigs is passed here, while the multi-engine
            // configurator initializes one config per key.
            FakeReelsConfig.Initialize(GameEnvironment.GameConfigs[0], Params, StartGameResponse, Random,
                PromotionEnabledProvider, BetRange);
        }

        protected override void OnInitialize()
        {
            InitConfig();
            // The enumerator must be stored first, because CreateFakeReelsProvider reads
            // GameEnvironment.IconEnumerator.
            GameEnvironment.IconEnumerator = CreateIconEnumerator();
            FakeReelsProvider = CreateFakeReelsProvider();
            // The start-game response is applied before the init rules, and both come before the
            // initial reels are handed to the enumerator.
            ApplyStartGameResponse();
            FakeReelsProvider.ApplyInitRules();
            SetEnumeratorInitialReels();
        }

        protected virtual void ApplyStartGameResponse()
        {
            FakeReelsProvider.ApplyStartGameResponse();
        }

        protected override IIconEnumerator CreateIconEnumerator()
        {
            // Fails with a message naming the missing config entry instead of installing a null
            // enumerator.
            if (FakeReelsConfig.IconEnumeratorProvider == null)
                throw new ArgumentException(
                    $"{nameof(DefaultFakeReelsIconEnumeratorComponent)} -> use in config {nameof(IFakeReelsConfig.IconEnumeratorProvider)}");
            return FakeReelsConfig.IconEnumeratorProvider.CreateIconEnumerator();
        }

        protected override void OnStart()
        {
            Subscribe();
        }

        protected override void OnStop()
        {
            Unsubscribe();
        }

        /// <summary>
        /// Called on start; Unsubscribe on stop removes the same three handlers, so a stop followed
        /// by a start leaves one subscription of each.
        /// </summary>
        protected virtual void Subscribe()
        {
            StateMachine.BeginMakeRequest.ParamedEntering += OnSpin;
            StateMachine.MakeRequest.ParamedEntered += OnResponse;
            StateMachine.Stop.Entered += RestoreFakeReels;
        }

        protected virtual void Unsubscribe()
        {
            StateMachine.BeginMakeRequest.ParamedEntering -= OnSpin;
            StateMachine.MakeRequest.ParamedEntered -= OnResponse;
            StateMachine.Stop.Entered -= RestoreFakeReels;
        }

        /// <summary>
        /// The switch to actual reels may use either mode, but the correction step here always uses
        /// Response rules, whatever the flag selected.
        /// </summary>
        protected void OnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            FakeReelsProvider.ChangeFakeReelsToActual(current, previous,
                UseChangeFakeReelsOnResponse
                    ? RulesConfig.RulesModeType.ResponseChangeFakeReelsOnResponse
                    : RulesConfig.RulesModeType.Response);
            BeforeCorrectReelOnResponse(current, previous);
            CorrectFakeReels(RulesConfig.RulesModeType.Response);
            AfterCorrectReelOnResponse(current, previous);
        }

        /// <summary>
        /// Mirrors OnResponse with Spin rules; without UseChangeFakeReelsOnResponse, the hooks and
        /// correction run on the reels as they are, with no switch.
        /// </summary>
        protected void OnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            if (UseChangeFakeReelsOnResponse)
                FakeReelsProvider.ChangeFakeReelsToActual(current, previous, RulesConfig.RulesModeType.Spin);
            BeforeCorrectReelOnSpin(current, previous);
            CorrectFakeReels(RulesConfig.RulesModeType.Spin);
            AfterCorrectReelOnSpin(current, previous);
        }

        protected void SetEnumeratorInitialReels()
        {
            FakeReelsProvider.SetEnumeratorInitialReels(GetInitialReels());
        }

        /// <summary>
        /// Forwarded when Stop is entered; what gets restored is decided by the provider.
        /// </summary>
        protected virtual void RestoreFakeReels()
        {
            FakeReelsProvider.RestoreFakeReelsAction();
        }

        protected virtual void BeforeCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            FakeReelsProvider.BeforeCorrectReelOnResponse(current, previous);
        }

        protected virtual void AfterCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            FakeReelsProvider.AfterCorrectReelOnResponse(current, previous);
        }

        protected virtual void BeforeCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            FakeReelsProvider.BeforeCorrectReelOnSpin(current, previous);
        }

        protected virtual void AfterCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            FakeReelsProvider.AfterCorrectReelOnSpin(current, previous);
        }

        protected virtual void CorrectFakeReels(RulesConfig.RulesModeType rulesMode)
        {
            FakeReelsProvider.CorrectFakeReels(rulesMode);
        }

        /// <summary>
        /// Lets subclasses push a reel set into the provider for a given reels-and-spin mode.
        /// </summary>
        protected void SetFakeReelsWithSource(IFakeReelSet source, RulesConfig.ReelsAndSpinModeType mode)
        {
            FakeReelsProvider.SetFakeReelsWithSource(source, mode);
        }

        /// <summary>
        /// Both reel queries from the base IconEnumeratorComponent are answered by the provider, so
        /// the enumerator only sees provider-managed reels.
        /// </summary>
        protected override List<List<int>> GetInitialReels()
        {
            return FakeReelsProvider.GetInitialReels();
        }

        protected override List<List<int>> GetSpinedReels()
        {
            return FakeReelsProvider.GetSpinedReels();
        }

        private IFakeReelsProvider CreateFakeReelsProvider()
        {
            // Built from the enumerator stored in OnInitialize, the config, and the current
            // StartGameResponse.
            return new FakeReelsProvider(GameEnvironment.IconEnumerator, FakeReelsConfig, StartGameResponse);
        }
    }
}
