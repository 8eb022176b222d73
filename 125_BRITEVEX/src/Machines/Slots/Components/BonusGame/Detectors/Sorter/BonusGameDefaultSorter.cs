/*
 * Leaves detected bonus games in trigger order by returning the same list instance unchanged.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter.Contract;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter
{
	class BonusGameDefaultSorter : IBonusGameListSorter
	{
		public List<NreExternalGameInfo> Sort(List<NreExternalGameInfo> bonusList)
		{
			return bonusList;
		}
	}
}
