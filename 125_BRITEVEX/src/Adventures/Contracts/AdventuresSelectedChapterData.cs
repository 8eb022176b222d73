/*
 * Moves the selected chapter between event bus parties as a dictionary keyed by field names. Both
 * directions use nameof, so renaming a field changes its key on both sides.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Adventures.Contracts
{
	public class AdventuresSelectedChapterData : IFastDeserializable, IFastSerializable
	{
		public int SelectedDifficulty;
		public string ChapterAssetId;
		public string BackgroundAssetName;
		public string MissionUid;
		
		/// <summary>
		/// All four keys must be present, or the indexer throws. SelectedDifficulty must be a boxed
		/// int, or the unboxing cast throws. The string fields may be null.
		/// </summary>
		public void Deserialize(IDictionary<string, object> data)
		{
			SelectedDifficulty = (int) data[nameof(SelectedDifficulty)];
			ChapterAssetId = (string) data[nameof(ChapterAssetId)];
			BackgroundAssetName = (string) data[nameof(BackgroundAssetName)];
			MissionUid = (string)data[nameof(MissionUid)];
		}

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				[nameof(SelectedDifficulty)] = SelectedDifficulty,
				[nameof(ChapterAssetId)] = ChapterAssetId,
				[nameof(BackgroundAssetName)] = BackgroundAssetName,
				[nameof(MissionUid)] = MissionUid
			};
		}
	}
};
