/*
 * Builds a read-only status from the raw data, copying the bet value and parsing the status string
 * into the enum.
 */
using System;

namespace BRITEVEX.MfeSlot.API.Models
{
	public class MfeStatusModel
	{
		public long BetValue { get; }
		public MfeSlotStatus SlotStatus { get; }

		public MfeStatusModel(MfeStatusDtoModel data)
		{
			BetValue = data.BetValue;
			SlotStatus = GetSlotStatus(data.SlotStatus);
		}

		private MfeSlotStatus GetSlotStatus(string mfeSlotStatus)
		{
			// A null or unmatched string yields NOK.
			if (!Enum.TryParse(mfeSlotStatus, out MfeSlotStatus res))
			{
				return MfeSlotStatus.NOK;
			}
			return res;
		}
	}
}
