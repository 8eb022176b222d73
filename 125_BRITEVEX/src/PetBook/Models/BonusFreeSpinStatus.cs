/*
 * Fills a status from a keyed dictionary, reading a finish flag and an error message under their
 * field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Models
{
	public class BonusFreeSpinStatus : IFastDeserializable
	{
		public bool FinishCorrectly;
		public string ErrorMessage;
		
		public void Deserialize(IDictionary<string, object> data)
		{
			FinishCorrectly = (bool)data[nameof(FinishCorrectly)];
			ErrorMessage = (string)data[nameof(ErrorMessage)];
		}
	}
}
