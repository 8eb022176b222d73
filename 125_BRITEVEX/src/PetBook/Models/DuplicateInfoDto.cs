/*
 * Turns one page's duplicate record into a dictionary keyed by field name, holding the page id,
 * size and progress.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.PetBook.Models
{
	public class DuplicateInfoDto : IFastSerializable
	{
		public string PageId;
		public int Size;
		public int Progress;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{ nameof(PageId), PageId },
				{ nameof(Size), Size },
				{ nameof(Progress), Progress }
			};
		}
	}
}
