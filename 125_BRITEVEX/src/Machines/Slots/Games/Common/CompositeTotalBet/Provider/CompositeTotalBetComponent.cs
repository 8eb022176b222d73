/*
 * Composite total bet provider that also listens to feature bet changes. A change republishes bet
 * info and raises CompositeTotalBetChanged, as a plain total bet change does in the base class. It
 * reports the bet manager's total bet as the current value and uses the unchanged base
 * conversions.
 */
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider
{
	public class CompositeTotalBetComponent : StubCompositeTotalBetComponent
	{
		private readonly IFeatureBet _featureBet;

		public CompositeTotalBetComponent(IFeatureBet featureBet, BetManager betManager, BetCalculator betCalculator, IBalanceProvider balanceProvider, IEventBusService eventBusService)
			: base(betManager, betCalculator, balanceProvider, eventBusService)
		{
			_featureBet = featureBet;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The handler is attached on start and detached on stop, in the same order as the base
			// class's total bet handler.
			_featureBet.FeatureBetChanged += FeatureBetOnFeatureBetChanged;
		}

		protected override void OnStop()
		{
			_featureBet.FeatureBetChanged -= FeatureBetOnFeatureBetChanged;

			base.OnStop();
		}

		private void FeatureBetOnFeatureBetChanged(double featureBet)
		{
			// The feature bet value is not used. Any change simply triggers the shared
			// publish-and-notify path.
			OnCompositeTotalBetChanged();
		}

		public override double CurrentTotalBet => GetTotalBetByFeatureBet(_featureBet.CurrentFeatureBet);

		public override double GetCompositeTotalBet(double totalBet)
		{
			return totalBet;
		}

		public override double GetTotalBetByCompositeTotalBet(double compositeTotalBet)
		{
			return compositeTotalBet;
		}

		/// <summary>
		/// Returns BetManager.TotalBet as it stands at the time of the call.
		/// </summary>
		private double GetTotalBetByFeatureBet(double featureBet)
		{
			return BetManager.TotalBet;
		}

		protected override double GetCompositeLowerTotalBet(double totalBet, out double lowerTotalBet)
		{
			// Gives the bet calculator's next lower total bet as both the out value and the
			// composite value.
			lowerTotalBet = BetCalculator.GetLowerTotalBetThen(totalBet);

			return lowerTotalBet;
		}
	}
}
