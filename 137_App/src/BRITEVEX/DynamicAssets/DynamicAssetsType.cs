// The program's own asset type code (125 DynamicAssets): the server's item "type" number is cast to it. The values are
// numbered to fit, in the order the model builder's switch names them; no list of the codes is in the tree.
namespace BRITEVEX.DynamicAssets
{
    public enum DynamicAssetsType
    {
        None = 0,
        Text = 1,
        Image = 2,
        Object = 3,
        Video = 4,
        Audio = 5,
        Benefit = 6
    }
}
