/*
 * Image asset item tagged with the Image type; GetData returns the stored URL, which the image
 * providers either pass on as a string or load as a stream.
 */
namespace BRITEVEX.DynamicAssets.Model
{
    public class DynamicAssetImageItemModel : DynamicAssetItemModelBase
    {
        public readonly string Url;

        public DynamicAssetImageItemModel(string name, string url) : base(name, DynamicAssetsType.Image)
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
