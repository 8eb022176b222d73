/*
 * During regular free spins, reports the free-spins total once, on the response that ends the
 * series; all other spins keep the base win delta.
 */
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Balance
{
	public class CollectCoinsOnFreeSpinsEndBalanceDeltaCalculatorComponent : BalanceDeltaCalculatorComponent
	{
		public CollectCoinsOnFreeSpinsEndBalanceDeltaCalculatorComponent(IBalance balance, IUserInfoService userInfoService)
			: base(balance, userInfoService)
		{
		}

		protected override double Delta(SpinResponseEx response)
		{
			if (GameEnvironment.SlotState.IsRegularFreespins)
			{
				// Free spins were awarded and none remain, so the whole amount is the delta;
				// earlier spins in the series report 0.
				if (response.TotalFreeSpins > 0 && response.FreeSpins.Count == 0)
				{
					return response.FreeSpinsAmount;
				}
				return 0;
			}
			return base.Delta(response);
		}
	}
}
