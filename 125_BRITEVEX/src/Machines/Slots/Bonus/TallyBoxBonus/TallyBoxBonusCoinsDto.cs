/*
 * Two immutable data holders for the tally box bonus: TallyBoxBonusCoinsDto groups one step's stay
 * and lose coin lists, the current and optional previous tally box values, and an int-to-int coin
 * dictionary. TallyBoxBonusCoinState pairs a coin index with two state strings.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Bonus.TallyBoxBonus
{
	internal class TallyBoxBonusCoinsDto
    {
        public readonly TallyBoxBonusTallyBoxValue PreviousTallyBoxCoinsCount;
		public readonly TallyBoxBonusTallyBoxValue TallyBoxCoinsCount;
		public readonly List<TallyBoxBonusCoinState> LosesCoins;
		public readonly List<TallyBoxBonusCoinState> StayCoins;
		public readonly Dictionary<int, int> TallyBoxCoins;
		public readonly List<TallyBoxBonusCoinState> InitialCoinValues;

		/// <summary>
		/// Only the last two arguments are optional and default to null, so readers must allow
		/// PreviousTallyBoxCoinsCount and InitialCoinValues to be null. The lists and dictionary
		/// are stored by reference, so readonly fixes the reference, not the contents.
		/// </summary>
		public TallyBoxBonusCoinsDto(List<TallyBoxBonusCoinState> stayCoins, List<TallyBoxBonusCoinState> losesCoins, TallyBoxBonusTallyBoxValue tallyBoxCoinsCount, Dictionary<int, int> tallyBoxCoins, List<TallyBoxBonusCoinState> initialCoinValues = null, TallyBoxBonusTallyBoxValue previousTallyBoxCoinsCount = null)
        {
            PreviousTallyBoxCoinsCount = previousTallyBoxCoinsCount;
	        TallyBoxCoinsCount = tallyBoxCoinsCount;
			LosesCoins = losesCoins;
			StayCoins = stayCoins;
			TallyBoxCoins = tallyBoxCoins;
			InitialCoinValues = initialCoinValues;
        }
    }

	internal class TallyBoxBonusCoinState
	{
		public readonly string FirstState;
		public readonly string SecondState;
		public readonly int CoinIndex;

		public TallyBoxBonusCoinState(string firstState, string secondState, int coinIndex)
		{
			FirstState = firstState;
			SecondState = secondState;
			CoinIndex = coinIndex;
		}
    }
}
