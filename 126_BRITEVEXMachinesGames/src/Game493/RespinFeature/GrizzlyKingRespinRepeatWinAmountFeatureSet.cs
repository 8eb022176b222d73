/*
 * A respin repeat-win-amount feature set that keeps the base behavior, passing isWays through, but
 * supplies GrizzlyKingRespinRepeatWinAmountFeatureActionSource as its action source.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game493.RespinFeature
{
	internal class GrizzlyKingRespinRepeatWinAmountFeatureSet : RespinRepeatWinAmountFeatureSet
	{
		public GrizzlyKingRespinRepeatWinAmountFeatureSet(bool isWays) : base(isWays)
		{
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new GrizzlyKingRespinRepeatWinAmountFeatureActionSource();
		}
	}
}
