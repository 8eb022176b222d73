/*
 * Initial bonus state built from the preview: average bet, summed multiplier of complete
 * combinations, the item list and every combination.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BastilleBonus.BonusGameContainer.Models
{
    public class BastilleBonusStartModel:MiniGameStartModel
    {
		public double AverageBet { get; }
		public int TotalMultiplier { get; }
	    public List<BastilleBonusItem> ActualItems { get; }
	    public List<BastilleBonusCombination> Combinations { get; }
	    /// <summary>
	    /// A public writable field, unlike the get-only properties. It is set when the launch mode
	    /// is nonzero.
	    /// </summary>
	    public bool IsNonSlotLaunch;

	    public BastilleBonusStartModel(MiniGameStartState state, double averageBet, int totalMultiplier, List<BastilleBonusItem> actualItems,
		    List<BastilleBonusCombination> combinations, bool isNonSlotLaunch)
		    :base(state)
	    {
		    AverageBet = averageBet;
		    TotalMultiplier = totalMultiplier;
		    ActualItems = actualItems;
		    Combinations = combinations;
		    IsNonSlotLaunch = isNonSlotLaunch;
	    }
    }
}
