/*
 * Maps bonus room numbers to factories that build the Sorcerer Elements bonus scenarios.
 * InitScenarios registers two factories, keyed by the room numbers in
 * SorcererElementsBonusConstants. Each factory builds a new scenario from the engine, processor
 * and replay delegates it receives, together with the base class's SetSharing. It then attaches
 * the view, the data builder and the action source, so every call returns a fully wired instance.
 * Only the emperor scenario also gets a finish popup builder.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Bonus.ChooseActiveGameFieldForFsBonus;
using BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus;

namespace BRITEVEX.Machines.Games.Game407.Bonus
{
    public class SorcererElementsBonusScenario : MiniGameScenarioSwitcher
    {
        /// <summary>
        /// This is a separate protected field, not a reference to
        /// SorcererElementsBonusConstants.IncreaseTotalWinTime, so changing one value leaves the
        /// other as it is.
        /// </summary>
        protected int IncreaseTotalWinTime = 2800;

        protected override void InitScenarios()
        {
            // Room 16 uses the shared one-round scenario with the generic choose-active-game-field
            // views, so it has no game-specific round logic.
            AddScenario(SorcererElementsBonusConstants.SorcererElementsRoomNumber,
                CreateSorcererElementsFreeSpinsSelectScenario);
            
            // Room 0 gets the game-specific emperor round scenario.
            AddScenario(SorcererElementsBonusConstants.SorcererElementsEmperorRoomNumber,
                CreateSorcererElementsEmperorBonudScenario);
        }

        private MiniGameScenarioBase CreateSorcererElementsFreeSpinsSelectScenario(
            Func<IMonosyneEngine> getEngineFunc,
            Func<Processor> getProcessorFunc,
            Func<Task<bool>> isReplayAvailable,
            AdditionalBonusGameParams additionalBonusGameParams,
            CancellationTokenSource cancellationTokenSource)
        {
            // The engine, processor and replay checks are passed as delegates rather than values,
            // so the scenario fetches them whenever it needs them.
            var scenario = new BonusOneRoundScenarioBase(
                getEngineFunc, getProcessorFunc, isReplayAvailable,
                SetSharing,
                additionalBonusGameParams,
                cancellationTokenSource);

            scenario.WithView(new ChooseActiveGameFieldForFsBonusView());
            scenario.WithDataBuilder(new ChooseActiveGameFieldForFsBonusDataBuilder());
            scenario.WithActionSource(new ChooseActiveGameFieldForFsBonusActionBuilder());

            return scenario;
        }

        private MiniGameScenarioBase CreateSorcererElementsEmperorBonudScenario(
            Func<IMonosyneEngine> getEngineFunc,
            Func<Processor> getProcessorFunc,
            Func<Task<bool>> isReplayAvailable,
            AdditionalBonusGameParams additionalBonusGameParams,
            CancellationTokenSource cancellationTokenSource)
        {
            var scenario = new SorcererElementsEmperorBonusRoundScenario(
                getEngineFunc, getProcessorFunc, isReplayAvailable,
                SetSharing,
                additionalBonusGameParams,
                cancellationTokenSource);

            scenario.WithView(new SorcererElementsEmperorBonusView());
            scenario.WithDataBuilder(new SorcererElementsEmperorBonusDataBuilder());
            scenario.WithActionSource(new SorcererElementsEmperorBonusActionBuilder());
            // Only this scenario has a finish popup; the free-spins selection scenario ends
            // without one.
            scenario.WithFinishPopup(new SorcererElementsEmperorBonusFinishPopupBuilder());

            return scenario;
        }
    }
}
