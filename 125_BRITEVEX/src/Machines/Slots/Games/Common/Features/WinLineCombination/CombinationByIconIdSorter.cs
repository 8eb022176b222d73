/*
 * Orders combinations by the first entry in a priority list of icon ids that appears among each
 * combination's icons. Null combinations sort last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	public class CombinationByIconIdSorter : IComparer<CombinationInfo>
	{
		private readonly int[] _priorityIconIds;

		/// <summary>
		/// An empty or null priority list throws InvalidOperationException, so the comparer can
		/// only be built with at least one id.
		/// </summary>
		public CombinationByIconIdSorter(int[] priorityIconIds)
		{
			if(priorityIconIds == null || priorityIconIds.Length == 0)
			{
				throw new InvalidOperationException("priorityIconIds can't be null or empty'");
			}

			_priorityIconIds = priorityIconIds;
		}

		public int Compare(CombinationInfo x, CombinationInfo y)
		{
			if(ReferenceEquals(x, null) && ReferenceEquals(y, null))
			{
				return 0;
			}

			if(!ReferenceEquals(x, null) && ReferenceEquals(y, null))
			{
				return -1;
			}

			if(ReferenceEquals(x, null))
			{
				return 1;
			}

			// The priority is the index of the earliest priority id present in the combination, or
			// -1 when none is present.
			int firstCombinationPriority = Array.FindIndex(_priorityIconIds, i => x.Icons.Any(p => p.IconId == i));
			int secondCombinationPriority = Array.FindIndex(_priorityIconIds, i => y.Icons.Any(p => p.IconId == i));

			if(firstCombinationPriority == secondCombinationPriority)
			{
				return 0;
			}

			if(firstCombinationPriority == -1)
			{
				return 1;
			}

			if(secondCombinationPriority == -1)
			{
				return -1;
			}

			// With priorities [9, 4], a combination holding 4 scores 1 and one holding 9 scores 0,
			// so the 9 combination sorts first. A score of -1 always sorts after the rest.
			return firstCombinationPriority <= secondCombinationPriority ? -1 : 1;
		}
	}
}
