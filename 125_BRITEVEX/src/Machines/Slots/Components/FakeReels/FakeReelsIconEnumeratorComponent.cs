/*
 * Obsolete fake-reels component that extends DefaultFakeReelsIconEnumeratorComponent with a second
 * configuration path fed through InitData. InitData replaces Config with one built from three data
 * keys and sets a flag. CreateIconEnumerator reads that flag and returns a SymbolEnumerator over
 * the slot parameters instead of a DefaultIconEnumerator sized from the reels config. Subscribe
 * and Unsubscribe attach and detach the spin, response and reels-stopped handlers. They attach the
 * free-spin start and stop handlers only when the config allows free-spin reels, and those
 * handlers swap the fake reels for the actual ones.
 */
using System;
using System.Collections.Generic;
using System.Linq ;
using Monosyne;
using Newtonsoft.Json.Linq;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.SlotEngine;
using SymbolEnumerator = ReelsEngine.SymbolEnumerator;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    /// <summary>
    /// Элемент логики, отвечающий за подмену символов, распределённых по реелам, на основе конфиграционных файлов.  
    /// </summary>
    [Obsolete("Class is deprecated, please use DefaultFakeReelsIconEnumeratorComponent instead.")]
    public class FakeReelsIconEnumeratorComponent : DefaultFakeReelsIconEnumeratorComponent, IFeatureCore
    {
        /// <summary>
        /// Set only by InitData and never reset. It decides which enumerator CreateIconEnumerator
        /// returns, so InitData must run before the enumerator is created for the config-driven
        /// path to take effect.
        /// </summary>
        private bool _isConfigInit = false;

        #region Construction

        /// <summary>
        /// Инициализирует компонент.
        /// </summary>
        /// <param name="game"><see cref="Game"/>.</param>
        /// <param name="promotionEnabledProvider">Поставщик данных, определяющих, разрешено ли включение промоакций.</param>
        /// <param name="betRange">Диапазон ставок.</param>
        public FakeReelsIconEnumeratorComponent(Monosyne.Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
        }

        #endregion

        /// <summary>
        /// Создаёт перечислитель иконок.
        /// </summary>
        protected override global::ReelsEngine.IIconEnumerator CreateIconEnumerator()
        {
            global::ReelsEngine.IIconEnumerator enumerator;

            if (_isConfigInit)
            {
                // The identity selector maps symbols unchanged, and this branch ignores the reels
                // config's reel set size.
                enumerator = new SymbolEnumerator(Params.SlotColumns, Params.SlotRows, Params.Symbols, arg => arg, null, false);
            }
            else
            {
                // The enumerator dimensions come from the reels config provider, so
                // FakeReelsConfig must already be set when this runs.
                var reelSetSize = FakeReelsConfig.ReelsConfigProvider.GetReelSetSize();
                enumerator = new DefaultIconEnumerator(reelSetSize.Width, reelSetSize.Height);
            }

            return enumerator;
        }


        /// <summary>
        /// Подписывается на собыитя.
        /// </summary>
        protected override void Subscribe()
        {
            SlotStateProvider slotState = GameEnvironment.SlotState;

            // подписка на событие смены на актуальный или ненастоящий фон, для случаев, которые происходят в любой момент, а не только при запросе спина
            if (FakeReelsConfig.AvailableReelsMode.HasFlag(ReelsModeType.FreeSpin))
            {
                slotState.StartGeneralFreeSpins += CheckReelStateChange;
                slotState.StopFreeSpins += CheckReelStateChange;
            }

            // подписка на обработку запроса
            StateMachine.BeginMakeRequest.ParamedEntering += OnSpin;
            StateMachine.MakeRequest.ParamedEntered += OnResponse;

            GameEnvironment.ReelEngine.SlotsStoped += RestoreFakeReels;
        }

        /// <summary>
        /// Отписывается от событий.
        /// </summary>
        protected override void Unsubscribe()
        {
            SlotStateProvider slotState = GameEnvironment.SlotState;

            // Mirrors the condition in Subscribe. It is evaluated again here, so the config's
            // AvailableReelsMode must not change between Subscribe and Unsubscribe, or the
            // free-spin handlers would stay attached.
            if (FakeReelsConfig.AvailableReelsMode.HasFlag(ReelsModeType.FreeSpin))
            {
                slotState.StartGeneralFreeSpins -= CheckReelStateChange;
                slotState.StopFreeSpins -= CheckReelStateChange;
            }

            StateMachine.BeginMakeRequest.ParamedEntering -= OnSpin;
            StateMachine.MakeRequest.ParamedEntered -= OnResponse;

            GameEnvironment.ReelEngine.SlotsStoped -= RestoreFakeReels;
        }



        private void CheckReelStateChange(SpinResponseEx response)
        {
            // The same response is passed as both the current and the previous response, and the
            // Spin rule set is used.
            FakeReelsProvider.ChangeFakeReelsToActual(response, response, RulesModeType.Spin);
        }



        public void InitData(Dictionary<string, object> data)
        {
            // The flag is set before the keys are read, so a missing key throws
            // KeyNotFoundException after the enumerator choice has already been switched.
            _isConfigInit = true;

            var currentKey = Convert.ToString(data["CurrentResponseKey"]);
            var regularScatterIndex = Convert.ToInt32(data["RegularScatterIconIndex"]);
            // Each JSON element is cast to int, so a non-integer entry in "LowIconsList" throws.
            var lowIconList = JArray.FromObject(data["LowIconsList"]).Select(jv => (int)jv).ToArray();

            var config = new DefaultRulesConfigProvider();
            config.SetConfigInfo(currentKey, regularScatterIndex, lowIconList);

            // Unlike FakeReelsIconConfigBuilder, this passes no icon enumerator provider, and it
            // uses ReelsConfigProvider instead of DefaultReelsConfigProvider.
            Config = new FakeReelsConfig(new ReelsConfigProvider(new InvertedReelsOrderRule()),
                                         config, new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(),
                                         ReelsModeType.Regular | ReelsModeType.FreeSpin);
        }
    }
}
