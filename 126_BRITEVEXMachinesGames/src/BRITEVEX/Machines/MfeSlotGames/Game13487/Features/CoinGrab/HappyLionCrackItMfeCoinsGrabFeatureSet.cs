/*
 * Coin grab feature set that passes false to its base constructor. It supplies the Grand-only data
 * builder, fed with the fast cash jackpot icon index map from HappyLionCrackItConstants.
 */
using BRITEVEX.Machines.Games.Game487;
using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab;
using BRITEVEX.Machines.Slots.Components.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CoinGrab;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.Features.CoinGrab
{
	public class HappyLionCrackItMfeCoinsGrabFeatureSet : HappyLionCrackItCoinsGrabFeatureSet
	{
		public HappyLionCrackItMfeCoinsGrabFeatureSet() : base(false)
		{
		}

		/// <summary>
		/// A new builder is created on each call.
		/// </summary>
		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new HappyLionCrackItMfeCoinsGrabFeatureDataBuilder(HappyLionCrackItConstants.IconIndexFastCashJackpots);
		}
	}
}
