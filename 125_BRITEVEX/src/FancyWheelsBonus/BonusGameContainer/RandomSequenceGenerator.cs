/*
 * Fills a fixed-size array with items picked at random from a source, so that no two neighbouring
 * slots hold equal items. An empty source yields default values. A source of one distinct value
 * repeats that value, because no alternation is possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer
{
	public class RandomSequenceGenerator<T>
	{
		public IEnumerable<T> GenerateNonRepeatableInARow(int size, IEnumerable<T> listItems)
		{
			// A size of zero returns null, not an empty sequence.
			if (size == 0)
				return null;

			T[] result = new T[size];

			var enumerable = listItems as T[] ?? listItems.ToArray();
			if (enumerable.Length == 0)
			{
				result = Enumerable.Repeat(default(T), size).ToArray();
			}
			else if (enumerable.Length == 1 || IsAllItemsEqual(enumerable))
			{
				result = Enumerable.Repeat(enumerable.First(), size).ToArray();
			}
			else
			{
				var rnd = new Random();
				// prev is only compared from the second slot on, so the first output slot may be
				// any source item.
				var prev = enumerable.First();
				for (int i = 0; i < size; i++)
				{
					var item = enumerable[rnd.Next(enumerable.Length)];
					// At least two distinct values exist on this branch, so the re-draw loop
					// always ends.
					while (i > 0 && item.Equals(prev))
						item = enumerable[rnd.Next(enumerable.Length)];

					result[i] = item;
					prev = item;
				}
			}

			return result;
		}

		private static bool IsAllItemsEqual(T[] items)
		{
			var lastElement = items.Last();
			foreach (var item in items)
			{
				if (!lastElement.Equals(item))
					return false;
			}

			return true;
		}
	}
}
