/*
 * Equality comparer that treats two ColoringLine values as equal when both their color and their
 * line are equal. It is used to merge duplicate frames.
 */
using System.Collections.Generic;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Utils
{
	public class ColoringLineComparer : IEqualityComparer<ColoringLine>
	{
		public bool Equals( ColoringLine x, ColoringLine y )
		{
			if(ReferenceEquals(x, y))
			{
				return true;
			}

			if(ReferenceEquals(x, null) || ReferenceEquals(y, null))
			{
				return false;
			}

			return x.Color.Equals(y.Color) && x.Line.Equals(y.Line);
		}

		public int GetHashCode( ColoringLine product )
		{
			// The hash XORs the same two fields that Equals compares, so equal lines always hash
			// alike.
			return product.Color.GetHashCode() ^ product.Line.GetHashCode();
		}
	}
}
