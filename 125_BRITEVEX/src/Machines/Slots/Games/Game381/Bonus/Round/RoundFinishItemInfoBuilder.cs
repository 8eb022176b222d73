/*
 * Decides how each item looks at the end of the round: a selected item keeps the default end
 * state, and every other item is dimmed as a random win or loss.
 */
using System;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Implementation;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round
{
	public class RoundFinishItemInfoBuilder : DefaultFinishItemInfoBuilder
	{
		private readonly Func<Random> _randomSource;

		public RoundFinishItemInfoBuilder(Func<Random> randomSourceSource)
		{
			_randomSource = randomSourceSource;
		}

		protected override ItemInfoState GetEndItemInfoState(int id, long amount, bool selected)
		{
			if (selected)
			{
				return base.GetEndItemInfoState(id, amount, true);
			}
			else
			{
				// Next(0, 2) returns 0 or 1. A 1 gives Dim|Win and a 0 gives Dim|Lose, which the
				// finish animation shows as "dim1" or "dim0".
				var nextGenerated = _randomSource().Next(0, 2);
				return ItemInfoState.Dim | (nextGenerated > 0 ? ItemInfoState.Win : ItemInfoState.Lose);
			}
		}
	}
}
