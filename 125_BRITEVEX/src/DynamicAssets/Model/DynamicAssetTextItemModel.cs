/*
 * Text asset item tagged Text whose GetData returns the text itself rather than a location, so
 * providers can serve it without loading anything.
 */
namespace BRITEVEX.DynamicAssets.Model
{
    public class DynamicAssetTextItemModel : DynamicAssetItemModelBase
    {
        public readonly string Text;

        public DynamicAssetTextItemModel(string name, string text) : base(name, DynamicAssetsType.Text)
        {
            Text = text;
        }

        #region Overrides of DynamicAssetItemModelBase

        public override string GetData()
        {
            return Text;
        }

        #endregion
    }
}
