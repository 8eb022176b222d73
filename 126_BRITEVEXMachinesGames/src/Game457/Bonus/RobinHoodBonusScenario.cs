/*
 * Registers one bonus scenario factory under keys 0 and 1, so both keys get identical behaviour.
 * Each factory call builds a fresh one-round scenario and passes the engine, processor, replay
 * check, sharing callback, extra parameters and cancellation source straight through. It then
 * attaches this game's action source, data builder and view.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Games.Game457.Bonus
{
	public class RobinHoodBonusScenario : MiniGameScenarioSwitcher
	{
		protected override void InitScenarios()
		{
			AddScenario(0, CreateBonusGameScenario);
			AddScenario(1, CreateBonusGameScenario);
		}
		
		protected MiniGameScenarioBase CreateBonusGameScenario(Func<IMonosyneEngine> getEngineFunc,
			Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable, 
			AdditionalBonusGameParams additionalBonusGameParams,
			CancellationTokenSource cancellationTokenSource)
		{
			var dataBuilder = new RobinHoodBonusDataBuilder();
			var scenario = new BonusOneRoundScenarioBase(getEngineFunc, getProcessorFunc, 
				isReplayAvailable, SetSharing, additionalBonusGameParams, cancellationTokenSource);
			scenario.WithActionSource(new RobinHoodBonusActionBuilder());
			scenario.WithDataBuilder(dataBuilder);
			// The format argument is fixed at 0, so scenarios for both keys load the round0 scene.
			scenario.WithView(new RobinHoodBonusView(string.Format("bonus/round{0}/scene.object", 0)));
			return scenario;
		}
	}
}
