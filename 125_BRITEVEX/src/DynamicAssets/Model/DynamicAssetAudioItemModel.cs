/*
 * Audio asset item tagged with the Audio type; GetData returns its stored URL unchanged.
 */
namespace BRITEVEX.DynamicAssets.Model
{
	public class DynamicAssetAudioItemModel : DynamicAssetItemModelBase
	{
		public readonly string Url;

		public DynamicAssetAudioItemModel(string name, string url) : base(name, DynamicAssetsType.Audio)
		{
			Url = url;
		}

		#region Overrides of DynamicAssetItemModelBase

		public override string GetData()
		{
			return Url;
		}

		#endregion
	}
}
