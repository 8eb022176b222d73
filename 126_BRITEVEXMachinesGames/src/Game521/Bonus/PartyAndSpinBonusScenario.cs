/*
 * Picks the bonus mini-game scenario by the bonus id from the additional params. Only key 0 is
 * registered, and its factory builds a Loose Caboose scenario with a view, a data builder, an
 * action builder and a finish popup builder.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Games.Game395.Bonus;
using BRITEVEX.Machines.Games.Game395.Bonus.LooseCaboose;
using BRITEVEX.Machines.MiniGames.Common;
using Monosyne.Content;
using BRITEVEX.Machines.Utils;
using NewMinigameEngine.Core;
using Monosyne.Components;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Games.Game521.Bonus
{
	public class PartyAndSpinBonusScenario : MiniGameScenarioSwitcher
	{
		protected override void InitScenarios()
		{
			AddScenario(0, CreateLooseCabooseScenario);			
		}

		private MiniGameScenarioBase CreateLooseCabooseScenario(Func<IMonosyneEngine> getEngineFunc, 
			Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable,
			AdditionalBonusGameParams additionalBonusGameParams, CancellationTokenSource cancellationTokenSource)
		{
			var scenario = new LooseCabooseScenario(
					getEngineFunc, getProcessorFunc, isReplayAvailable, SetSharing,
					additionalBonusGameParams, cancellationTokenSource);
			var view = new LooseCabooseView();
			scenario.WithView(view);
			var dataBuilder = new LooseCabooseDataBuilder();
			scenario.WithDataBuilder(dataBuilder);
			LooseCabooseActionBuilder actionBuilder;
			// From mini-game version 7.501 upward the action builder gets callbacks wired to the
			// view; a version such as 7.5 keeps a plain builder with none set.
			if (MiniGameVersionSelector.GetVersion() >= 7.501f)
			{
				actionBuilder = new LooseCabooseActionBuilder();
				
				// An Animation throw type plays the center package series; any other type plays
				// the center package win series.
				actionBuilder.PlayThrowType = tt => view.PlaySeriesIn(tt == PresentedThrowType.Animation
						? AnimationSeriesNames.CenterPackage : AnimationSeriesNames.CenterPackageWin);
				actionBuilder.ThrowSpinAnimation = PlayThrowSpinResult;
				
				// The wait series is started and a completed task is returned at once, so the
				// caller does not wait for the series.
				actionBuilder.PlayBissWaiting = () =>
				{
					view.PlaySeriesIn(AnimationSeriesNames.Bishwait);
					return Task.CompletedTask;
				};
				
				actionBuilder.CarToInitial = () => view.PlaySeriesIn(AnimationSeriesNames.CarToInitialPosition);
			}
			else actionBuilder = new LooseCabooseActionBuilder();
			scenario.WithActionSource(actionBuilder);
			var finishPopupBuilder = new LooseCabooseFinishPopupBuilder();
			scenario.WithFinishPopup(finishPopupBuilder, true);
			
			return scenario;

			// Shifts the index down by one before the view gets it, so 3 becomes 2. A null index
			// stays null through the lifted subtraction.
			Task PlayThrowSpinResult(int? index) => view.PlayThrowSpinResult(index - 1);
		}

		protected override int ScenarioKey => AdditionalParams.BonusId;
	}
}
