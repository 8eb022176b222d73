/*
 * Registers one round scenario under key 0 and builds it on demand when the factory is called. The
 * scenario is assembled from a view, a start popup, an action builder, a data builder and a finish
 * popup. One range format container is created in the constructor and passed to both the view and
 * the action builder, so both format amounts the same way.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
// using NewMinigameEngine.Core.Config; (a namespace the program does not hold; nothing of it is used here)
using NewMinigameEngine.Core.Infra;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus
{
	public class BonusScenario : MiniGameScenarioSwitcher
	{
		/// <summary>
		/// Shared by every round scenario this switcher creates. It formats amounts through the
		/// game's single range formatter.
		/// </summary>
		private readonly RangeFormatContainer _container;

		#region Properties (1)

		/// <summary>
		/// Selects the scenario that InitScenarios registers under the same key 0.
		/// </summary>
		protected override int ScenarioKey => 0;

		#endregion Properties

		#region Constructors (1)

		public BonusScenario()
		{
			_container = new SecretAgentRangeFormatContainer();
		}

		#endregion Constructors

		#region Overrides (1)

		protected override void InitScenarios()
		{
			AddScenario(0, CreateRoundScenario);
		}

		#endregion Overrides

		#region Methods (1)

		// Private Methods (1) 

		private MiniGameScenarioBase CreateRoundScenario(
			Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc,
			Func<Task<bool>> isReplayAvailable, AdditionalBonusGameParams additionalBonusGameParams,
			CancellationTokenSource cancellationTokenSource)
		{
			// SetSharing is passed through so the round scenario can report the popup sharing
			// choice.
			var roundScenario = new RoundScenario(getEngineFunc, getProcessorFunc, isReplayAvailable, SetSharing, additionalBonusGameParams, cancellationTokenSource);
			roundScenario.WithView(new RoundView(_container));
			roundScenario.WithStartPopup(new BonusStartPopupBuilderBase(isPreloadOnStart: true));
			roundScenario.WithActionSource(new RoundActionBuilder(_container));
			// Restore and click item infos use the shared default builders. The finish builder
			// gets a lambda, so it reads the inherited Random property on every call instead of
			// capturing one instance.
			roundScenario.WithDataBuilder(new RoundDataBuilder(
				new Machines.MiniGames.Common.ItemInfoBuilder.Implementation.DefaultRestoreItemInfoBuilder(),
				new Machines.MiniGames.Common.ItemInfoBuilder.Implementation.DefaultClickItemInfoBuilder(),
				new RoundFinishItemInfoBuilder(() => Random)));

			roundScenario.WithFinishPopup(new Popup.SecretAgentBonusFinishPopupBuilder(), true, 0.5f);
			return roundScenario;
		}

		#endregion Methods
	}
}
