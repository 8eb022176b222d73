/*
 * Builds the bonus mini-game as a scenario switcher that registers exactly one scenario, the round
 * scenario, under key 0. The round scenario is a PrinceBonusScenario with a start popup, the bonus
 * view, a data builder, an action source built around the scenario itself, a finish popup and a
 * jackpot popup holder.
 */
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Games.Game398.Bonus.Builders;
using BRITEVEX.Machines.Games.Game398.Bonus.View;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game398.Bonus
{
	class PrinceBonusGame : MiniGameScenarioSwitcher
	{
	    /// <summary>
	    /// Returns the same key 0 that InitScenarios registers, so the key always points at the
	    /// round scenario.
	    /// </summary>
	    protected override int ScenarioKey => 0;

	    protected override void InitScenarios()
	    {
	        AddScenario(0,CreateRoundScenario);
	    }

	    MiniGameScenarioBase CreateRoundScenario(Func<IMonosyneEngine> getEngineFunc,
	        Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable, AdditionalBonusGameParams additionalBonusGameParams,CancellationTokenSource cancellationTokenSource)
		{
		    // SetSharing comes from the base switcher and is handed on to the scenario together
		    // with the engine, processor, replay check, extra params and cancellation source.
		    var scenario = new PrinceBonusScenario(getEngineFunc, getProcessorFunc, isReplayAvailable, SetSharing, additionalBonusGameParams, cancellationTokenSource);

		    scenario.WithStartPopup(new BonusStartPopupBuilderBase());
		    scenario.WithView(new PrinceBonusView());

		    scenario.WithDataBuilder(new PrinceBonusDataBuilder());
		    // The action builder gets the scenario instance, so it must be created after the
		    // scenario and works against that one scenario.
		    scenario.WithActionSource(new PrinceBonusActionBuilder(scenario));

			scenario.WithFinishPopup(new BonusFinishPopupBuilderBase(), true, 0.5f);

            // The holder is registered under its own type name, so it can be looked up by that
            // same string.
            scenario.AddBonusPopupHolder(nameof(SimpleJackpotPopupHolder), new SimpleJackpotPopupHolder());

			return scenario;
		}
	}
}
