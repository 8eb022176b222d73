/*
 * Video asset item tagged Video; GetData returns its URL, which providers either forward as a
 * string or download as a stream.
 */
namespace BRITEVEX.DynamicAssets.Model
{
	public class DynamicAssetVideoItemModel : DynamicAssetItemModelBase
	{
		public readonly string Url;

		public DynamicAssetVideoItemModel(string name, string url) : base(name, DynamicAssetsType.Video)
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
