// Stand-in for the framework's kinds of granted goods (SF.Common.Model.SkuId). 096's models carry one; no part in
// the build names a member yet, so the members come with the parts that do.
namespace SF.Common.Model
{
    public enum SkuId
    {
        Coins = 0
    }
}
