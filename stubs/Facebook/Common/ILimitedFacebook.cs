// Stand-in for the Facebook client contract for limited login (Facebook.Common.ILimitedFacebook): a Facebook client that
// signs the player in without tracking (the platform's limited login, an iOS feature; no client on this Android host
// offers it). Its calls are IFacebook's.
namespace Facebook.Common
{
    public interface ILimitedFacebook : IFacebook
    {
    }
}
