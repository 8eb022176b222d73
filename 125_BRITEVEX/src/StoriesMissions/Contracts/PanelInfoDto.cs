/*
 * Carries the panel description delivered with the ShowMissionPanel event and fills it field by
 * field from a dictionary. The monitor controller compares successive instances by Id, IsActive
 * and IsPostponed, and the models builder turns them into mission and panel configs.
 */
using EventBus.Events.Data;

namespace BRITEVEX.StoriesMissions.Contracts
{
	public class PanelInfoDto : IFastDeserializable
	{
		public bool IsPostponed;
		public int ChapterIndex;
		public int FlamesAmount;
		public bool IsActive;
		public string HolderId;
		public int Progress;
		public int Goal;
		public string AssetId;
		public string CharactersAssetId;
		public string WatermarkAssetId;
		public string Id;
		public CustomizationActionDto[] CustomizationActions;

		/// <summary>
		/// Each key must be present and hold exactly the cast type, because indexing a missing key
		/// or unboxing a value of another type throws.
		/// </summary>
		public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
		{
			IsPostponed = (System.Boolean)data["IsPostponed"];
			ChapterIndex = (System.Int32)data["ChapterIndex"];
			FlamesAmount = (System.Int32)data["FlamesAmount"];
			IsActive = (System.Boolean)data["IsActive"];
			HolderId = (System.String)data["HolderId"];
			Progress = (System.Int32)data["Progress"];
			Goal = (System.Int32)data["Goal"];
			AssetId = (System.String)data["AssetId"];
			CharactersAssetId = (System.String)data["CharactersAssetId"];
			WatermarkAssetId = (System.String)data["WatermarkAssetId"];
			Id = (System.String)data["Id"];
			// Nested actions arrive as an array of dictionaries, and each one becomes a new
			// CustomizationActionDto at the same index, so an empty array gives an empty, non-null
			// array.
			var d1 = (System.Collections.Generic.IDictionary<string, object>[])data["CustomizationActions"];
			this.CustomizationActions = new CustomizationActionDto[d1.Length];
			for (int i = 0; i < d1.Length; i++)
			{
				var t = new CustomizationActionDto();
				t.Deserialize(d1[i]);
				this.CustomizationActions[i] = t;
			}
		}
	}
}
