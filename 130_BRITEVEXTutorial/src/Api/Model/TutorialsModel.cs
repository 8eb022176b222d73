/*
 * Immutable set of available tutorial type names, with value equality that depends on their order.
 * HasAvailable tests membership, while Equals and GetHashCode both walk the array in order, so the
 * same names in another order compare unequal.
 */
using System;
using System.Linq;

namespace BRITEVEX.Tutorial.Api.Model
{
	public class TutorialsModel : IEquatable<TutorialsModel>
	{
		public static readonly TutorialsModel Empty = new TutorialsModel(new string[0]);
		private readonly string[] _available;

		public TutorialsModel(string[] available)
		{
			// A null list becomes empty, so HasAvailable never dereferences null.
			_available = available ?? new string[0];
		}

		/// <summary>
		/// This compares references, so only the shared Empty instance counts, not another model
		/// built from an empty array.
		/// </summary>
		public bool IsEmpty => this == Empty;

		public bool HasAvailable(string tutorialType)
		{
			return _available.Contains(tutorialType);
		}

		public bool Equals(TutorialsModel other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (other.GetType() != GetType())
			{
				return false;
			}

			return _available.SequenceEqual(other._available);
		}

		public override bool Equals(object obj)
		{
			return Equals((TutorialsModel)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var result = 1;
				foreach (var element in _available)
				{
					result = (31 * result) + (element == null ? 0 : element.GetHashCode());
				}
				return result;
			}
		}
	}
}
