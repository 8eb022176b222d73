/*
 * Orders detected bonus games by the position of their game type in a configured list.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter.Contract;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter
{
	class BonusGameByTypeSorter : IBonusGameListSorter
	{
		private readonly string[] _sortingList;

		public BonusGameByTypeSorter(string[] sortingList)
		{
			_sortingList = sortingList;
		}

		public List<NreExternalGameInfo> Sort(List<NreExternalGameInfo> bonusList)
		{
			// OrderBy is stable: with the list wheel, pick, the input pick A, wheel B, pick C
			// becomes wheel B, pick A, pick C.
			return bonusList.OrderBy(i => _sortingList.IndexOf(i.gameType)).ToList();
		}
	}
}
