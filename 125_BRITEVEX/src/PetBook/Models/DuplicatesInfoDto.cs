/*
 * Wraps a list of duplicate records and serializes them as one dictionary whose single entry holds
 * each record's own dictionary, in list order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Models
{
	public class DuplicatesInfoDto : IFastSerializable
	{
		/// <summary>
		/// Starts empty, so serializing with no records yields an empty list under the key.
		/// </summary>
		public List<DuplicateInfoDto> Duplicates = new List<DuplicateInfoDto>();

		public IDictionary<string, object> Serialize()
		{
			var duplicates = new List<IDictionary<string, object>>();
			foreach (var dup in Duplicates)
			{
				duplicates.Add(dup.Serialize());
			}
			
			return new Dictionary<string, object>
			{
				{ nameof(Duplicates), duplicates }
			};
		}
	}
}
