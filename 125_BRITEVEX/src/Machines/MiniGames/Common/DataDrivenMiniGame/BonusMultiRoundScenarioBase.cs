/*
 * Runs a bonus made of several rounds, each one a separate scenario registered under a key built
 * from the bonus level and round. A preload call picks the round that matches the current response
 * and preloads it. The following start or restore call runs that round and disposes it. It then
 * keeps picking, preloading, starting and disposing rounds until the current response reports the
 * bonus state CLOSED. The preload call must come first, because start and restore use the round it
 * chose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
    /// <summary>
    /// Builds keys from the round number alone, so round 2 gives bonusRound_2 at any level. Rounds
    /// that share a number on different levels therefore share one scenario.
    /// </summary>
    public class RoundKeyProvider : IRoundKeyProvider
    {
        public string GetRoundKey(int bonusLevel, int bonusRound)
        {
            return $"bonusRound_{bonusRound}";
        }
    }

    /// <summary>
    /// This is the default key scheme: level 1, round 2 gives bonusLevel_1_bonusRound_2.
    /// </summary>
    public class LevelRoundKeyProvider : IRoundKeyProvider
    {
        public string GetRoundKey(int bonusLevel, int bonusRound)
        {
            return $"bonusLevel_{bonusLevel}_bonusRound_{bonusRound}";
        }
    }

    public class BonusMultiRoundScenarioBase : MiniGameScenarioBase
    {
        private readonly Dictionary<string, MiniGameScenarioBase> _scenariosByLevelAndRound;
        private readonly IRoundKeyProvider _roundKeyProvider;

        /// <summary>
        /// Returns the latest bonus response, or the start response while no bonus response exists;
        /// every key lookup reads the level and round from here.
        /// </summary>
        protected CommonResponse CurrentResponse {
            get
            {
                if(LastBonusResponse == null)
                {
                    return Processor.StartResponse;
                }

                return Processor.LastBonusResponse;
            }
        }

        private MiniGameScenarioBase _currentRound;

        public BonusMultiRoundScenarioBase(
            Func<NewMinigameEngine.Core.IMonosyneEngine> getEngineFunc, 
            Func<Processor> getProcessorFunc,
            Func<Task<bool>> isReplayAvailable, 
            AdditionalBonusGameParams additionalParams, 
            CancellationTokenSource cancellationTokenSourceFunc,
            IRoundKeyProvider roundKeyProvider = null)
            : base(getEngineFunc, getProcessorFunc, isReplayAvailable, additionalParams, cancellationTokenSourceFunc)
        {
            _scenariosByLevelAndRound = new Dictionary<string, MiniGameScenarioBase>();
            _roundKeyProvider = roundKeyProvider ?? new LevelRoundKeyProvider();
        }

        public void AddRoundScenario(int bonusLevel, int bonusRound, MiniGameScenarioBase item)
        {
            // Registering a second scenario under the same key replaces the first one.
            _scenariosByLevelAndRound[_roundKeyProvider.GetRoundKey(bonusLevel, bonusRound)] = item;
        }

        public override Task OnRestore()
        {
            return OnRestoreAll();
        }

        public override Task OnRestorePreload()
        {
            _currentRound = GetScenarioByKey(_roundKeyProvider.GetRoundKey(CurrentResponse.bonusLevel, CurrentResponse.bonusRound));

            return _currentRound.OnRestorePreload();
        }

        public override Task OnStart()
        {
            return OnStartAll();
        }

        public override Task OnStartPreload()
        {
            _currentRound = GetScenarioByKey(_roundKeyProvider.GetRoundKey(CurrentResponse.bonusLevel, CurrentResponse.bonusRound));

            return _currentRound.OnStartPreload();
        }

        protected async Task OnRestoreAll()
        {
            await _currentRound.OnRestore();

            _currentRound.Dispose();

            await OnCycleLevels();
        }

        protected async Task OnStartAll()
        {
            await _currentRound.OnStart();

            _currentRound.Dispose();

            await OnCycleLevels();
        }

        private MiniGameScenarioBase GetScenarioByKey(string key)
        {
            // Throws KeyNotFoundException when no scenario was added for the level and round in
            // the response.
            return _scenariosByLevelAndRound[key];
        }

        private async Task OnCycleLevels()
        {
            // The condition is read again after each round, so a round that leaves the response
            // unchanged and not CLOSED runs again.
            while (CurrentResponse.bonusState != "CLOSED")
            {
                _currentRound = GetScenarioByKey(_roundKeyProvider.GetRoundKey(CurrentResponse.bonusLevel, CurrentResponse.bonusRound));

                await _currentRound.OnStartPreload();
                await _currentRound.OnStart();

                _currentRound.Dispose();
            }
        }
    }
}
