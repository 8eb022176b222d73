/*
 * Comparers for sorting IconsInfo values by id, position, draw order, batch group or a rule the
 * caller supplies. CompositeComparer chains two comparers so the second only breaks ties left by
 * the first, which lets the comparers here be stacked. CustomizeableIconComparer and
 * SimpleIconComparer take comparison functions, and their static methods are ready-made functions
 * to pass in. ComparisonInfo carries a pair of icons and their special flags to those functions.
 */
using BRITEVEX.ReelsEngine;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
	public class CompositeComparer<T> : IComparer<T>
	{
		private readonly IComparer<T> _firstComparer;
		private readonly IComparer<T> _secondComparer;

		public CompositeComparer(IComparer<T> firstComparer, IComparer<T> secondComparer)
		{
			_firstComparer = firstComparer;
			_secondComparer = secondComparer;
		}

		public int Compare(T x, T y)
		{
			var firstCompare = _firstComparer.Compare(x, y);
			// The second comparer runs only when the first returns 0.
			return firstCompare == 0 ? _secondComparer.Compare(x, y) : firstCompare;
		}
	}

	public class DrawIconsTogetherComparer : IComparer<IconsInfo>
	{
		public int Compare(IconsInfo x, IconsInfo y)
		{
			return x.Id.CompareTo(y.Id);
		}
	}

	public class IconByYComparer : IComparer<IconsInfo>
	{
		public int Compare(IconsInfo x, IconsInfo y)
		{
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			var compareResult = x.Position.Y.CompareTo(y.Position.Y);
			// Icons on the same Y are ordered by draw order.
			return compareResult != 0 ? compareResult : x.Icon.DrawOrder.CompareTo(y.Icon.DrawOrder);
		}
	}

	/// <summary>
	/// This comparer should push all icons of the same batch (batchGroups) close together
	/// </summary>
	public class GroupedByBatchIconComparer : IComparer<IconsInfo>
	{
		/// <summary>
		/// Maps each batch id to its group number plus 1. A value of 0 marks a batch in no group,
		/// so ungrouped ids sort before every group; the map starts with 20 slots and grows as
		/// needed.
		/// </summary>
		private readonly int[] _groupArray = new int[20];

		public GroupedByBatchIconComparer(int[][] groups)
		{
			for (var i = 0; i < groups.Length; i++)
			{
				for (var j = 0; j < groups[i].Length; j++)
				{
					var batchId = groups[i][j];
					// Doubles the size until the id fits: with 20 slots, id 45 resizes the map to
					// 40 and then to 80.
					while (batchId >= _groupArray.Length)
					{
						Array.Resize(ref _groupArray, _groupArray.Length * 2);
					}
					// A batch id listed in more than one group keeps the last group's number.
					// Example: groups {{3, 5}, {25}} give ids 3 and 5 the value 1 and id 25 the
					// value 2.
					_groupArray[batchId] = i + 1;
				}
			}
		}

		public int Compare(IconsInfo x, IconsInfo y)
		{
			// If either id lies beyond the map, the pair compares as equal.
			if (x.Id >= _groupArray.Length || y.Id >= _groupArray.Length)
			{
				return 0;
			}

			return _groupArray[x.Id].CompareTo(_groupArray[y.Id]);
		}
	}

	public class CustomizeableIconComparer : IComparer<IconsInfo>
	{
		private readonly Func<IconsInfo, bool> _specialCheckFunc;
		private readonly Func<ComparisonInfo, int> _bothSpecialFunc;

		public CustomizeableIconComparer(
			Func<IconsInfo, bool> specialCheckFunc,
			Func<ComparisonInfo, int> bothSpecialFunc)
		{
			_specialCheckFunc = specialCheckFunc;
			_bothSpecialFunc = bothSpecialFunc;
		}

		public int Compare(IconsInfo a, IconsInfo b)
		{
			var aSpecial = _specialCheckFunc(a);
			var bSpecial = _specialCheckFunc(b);

			// Icons with the same specialness are ordered by the supplied function; otherwise the
			// special icon sorts after the other one.
			if (aSpecial == bSpecial)
			{
				return _bothSpecialFunc(new ComparisonInfo(a, b, aSpecial, bSpecial));
			}
			return aSpecial ? 1 : -1;
		}

		public static int CompareIconsX(ComparisonInfo info)
		{
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			return info.A.Position.X.CompareTo(info.B.Position.X);
		}

		public static int CompareIconsY(ComparisonInfo info)
		{
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			return info.A.Position.Y.CompareTo(info.B.Position.Y);
		}

		/// <summary>
		/// Orders by Y, then by X for equal Y, both ascending.
		/// </summary>
		public static int CompareIconsYandX(ComparisonInfo info)
		{
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			var compareResult = info.A.Position.Y.CompareTo(info.B.Position.Y);
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			return compareResult == 0 ? info.A.Position.X.CompareTo(info.B.Position.X) : compareResult;
		}

		/// <summary>
		/// Orders by Y descending, then by X ascending.
		/// </summary>
		public static int CompareIconsInvertYandX(ComparisonInfo info)
		{
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			var compareResult = info.B.Position.Y.CompareTo(info.A.Position.Y);
			// ReSharper disable once ImpureMethodCallOnReadonlyValueField
			return compareResult == 0 ? info.A.Position.X.CompareTo(info.B.Position.X) : compareResult;
		}
	}

	public class SimpleIconComparer : IComparer<IconsInfo>
	{
		private readonly Func<IconsInfo, IconsInfo, int> _comparisonFunc;

		public SimpleIconComparer(Func<IconsInfo, IconsInfo, int> comparisonFunc)
		{
			_comparisonFunc = comparisonFunc;
		}

		public int Compare(IconsInfo a, IconsInfo b)
		{
			return _comparisonFunc(a, b);
		}

		public static int CompareIconsX(IconsInfo a, IconsInfo b)
		{
			return a.Position.X.CompareTo(b.Position.X);
		}

		public static int CompareIconsY(IconsInfo a, IconsInfo b)
		{
			return a.Position.Y.CompareTo(b.Position.Y);
		}

		public static int CompareIconsYandX(IconsInfo a, IconsInfo b)
		{
			var compareResult = a.Position.Y.CompareTo(b.Position.Y);
			return compareResult == 0 ? a.Position.X.CompareTo(b.Position.X) : compareResult;
		}

		/// <summary>
		/// Orders by Y ascending, then by X descending.
		/// </summary>
		public static int CompareIconsYandInvertX(IconsInfo a, IconsInfo b)
		{
			var compareResult = a.Position.Y.CompareTo(b.Position.Y);
			return compareResult == 0 ? b.Position.X.CompareTo(a.Position.X) : compareResult;
		}

		/// <summary>
		/// Orders by Y descending, then by X ascending.
		/// </summary>
		public static int CompareIconsInvertYandX(IconsInfo a, IconsInfo b)
		{
			var compareResult = b.Position.Y.CompareTo(a.Position.Y);
			return compareResult == 0 ? a.Position.X.CompareTo(b.Position.X) : compareResult;
		}
	}

	public struct ComparisonInfo
	{
		public readonly IconsInfo A;
		public readonly IconsInfo B;
		public readonly bool ASpecial;
		public readonly bool BSpecial;

		public ComparisonInfo(IconsInfo a, IconsInfo b, bool aSpecial, bool bSpecial)
		{
			A = a;
			B = b;
			ASpecial = aSpecial;
			BSpecial = bSpecial;
		}
	}
}
