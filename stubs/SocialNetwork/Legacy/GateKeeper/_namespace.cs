// Stand-in for the SocialNetwork.Legacy.GateKeeper namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace SocialNetwork.Legacy.GateKeeper
{
}
