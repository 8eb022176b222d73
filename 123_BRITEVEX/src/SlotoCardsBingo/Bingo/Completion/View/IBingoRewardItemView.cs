/*
 * Defines the visual states of a reward row and of its multiplier badge. The item view takes
 * multiplier text as a string and switches both kinds of state asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{

	public enum RewardItemViewState
	{
		DimmedFadein,
		DimmedStatic,
		FadeIn,
        Enabled
	}


	public enum RewardItemMiltiplierViewState
	{
		Show,
		FadeIn,
		FadeOut,
		Hide
	}

	public interface IBingoRewardItemView
	{
		void SetMultiplierValue(string multiplierStr);
		Task SetMultiplierState(RewardItemMiltiplierViewState state);
		Task SetState(RewardItemViewState state);
	}
}
