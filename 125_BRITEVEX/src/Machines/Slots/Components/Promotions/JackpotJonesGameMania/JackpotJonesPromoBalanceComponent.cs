/*
 * Extends the progress-panel balance component so that a reel also counts as a single-icon trigger
 * reel when it contains icon 23, the same icon the Game Mania initialize component injects. The
 * rest of its behaviour comes from the base.
 */
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;

namespace BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania
{
	internal class JackpotJonesPromoBalanceComponent : ProgressPaneldBalanceComponent
	{
		public JackpotJonesPromoBalanceComponent(
			IUserInfoService userInfoService, 
			IBalanceProvider balanceProvider, 
			BetManager betManager, 
			ICommandFactory commandFactory
		) : base(userInfoService, balanceProvider, betManager, commandFactory)
		{
		}
		protected override bool IsTriggerSingleIconOnReel(List<int> reel)
		{
			return base.IsTriggerSingleIconOnReel(reel) || reel.Contains(23);
		}
	}
}
