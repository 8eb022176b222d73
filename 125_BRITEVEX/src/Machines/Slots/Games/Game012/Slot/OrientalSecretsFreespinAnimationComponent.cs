namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using System.Linq;

	using Monosyne.Actions;
	using Monosyne.Actions.Interval;

	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Components.Animations;

	/// <summary>
	/// The oriental secrets freespin animation component.
	/// </summary>
	internal class OrientalSecretsFreespinAnimationComponent : FreespinAnimationComponent
	{
		/// <summary>
		/// The scatter index.
		/// </summary>
		private const int ScatterIndex = 1;

		/// <summary>
		/// The min scatters for win.
		/// </summary>
		private const int MinScattersForWin = 3;

		/// <summary>
		/// The machines event aggregator.
		/// </summary>
		private readonly MachinesEventAggregator _machinesEventAggregator;

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientalSecretsFreespinAnimationComponent"/> class.
		/// </summary>
		/// <param name="machinesEventAggregator">
		/// The machines event aggregator.
		/// </param>
		public OrientalSecretsFreespinAnimationComponent(
			MachinesEventAggregator machinesEventAggregator)
			: base(null)
		{
			_machinesEventAggregator = machinesEventAggregator;
		}

		#region Overrides of FreespinAnimationComponent

		/// <summary>
		/// The create gift free spin animation.
		/// </summary>
		/// <param name="apb">The apb.</param>
		/// <param name="response">The response.</param>
		/// <returns>
		/// The <see cref="AbstractIntervalAction"/>.
		/// </returns>
		protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			// Counts reels, not symbols: a reel holding several scatters still counts once, so
			// three scatter reels trigger the scatter animation and anything fewer falls back to
			// the plain free-spin line animation.
			return response.ViewReels.Count(r => r.Contains(ScatterIndex)) >= MinScattersForWin
				? new SequenceInterval(
					new FuncIntervalAction(() =>
					{
						// Cheat area and bottom panel stay disabled for the whole scatter
						// animation and are enabled again only by the last action of this
						// sequence, so this enable step must stay last.
						_machinesEventAggregator.DisableCheatArea.Raise();
						_machinesEventAggregator.DisableBottomPanel.Raise();
					}),
					apb.BuildScatterLineAnimation(
						response.WinLines,
						response.ViewReels,
						GameEnvironment.GameConfig.GiftSpinConfig,
						GameEnvironment.GameConfig.AnticipationConfig,
						GameEnvironment.FreeSpinSoundModel),
					new FuncIntervalAction(() =>
					{
						_machinesEventAggregator.EnableChaetArea.Raise();
						_machinesEventAggregator.EnableBottomPanel.Raise();
					}))
				: apb.BuildFreeSpinsLineAnimation(
					response.WinLines,
					response.ViewReels,
					GameEnvironment.GameConfig.GiftSpinConfig,
					GameEnvironment.FreeSpinSoundModel);
		}

		#endregion
	}
}
