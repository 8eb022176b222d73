/*
 * Resolves expanding wilds by icon id. The position is the first row of the reel's visible list
 * holding the id, or -1 if it is absent, and the index is the id itself. For example, [5, 9, 9]
 * with icon 9 gives 1.
 */
using System.Collections.Generic;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsEnumerator : IWildEnumerator
	{
		public int WildSize { get; set; }

		public ExpandingWildsEnumerator(int wildSize)
		{
			WildSize = wildSize;
		}

		public virtual int GetIconPosition(int icon, int reel, int line, List<List<int>> viewReels)
		{
			return viewReels[reel].IndexOf(icon);
		}

		public int GetIconIndex(int icon, int reel, int line, List<List<int>> viewReels)
		{
			return icon;
		}
	}
}
