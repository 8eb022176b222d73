// Stand-in for the SocialNetwork.API.Controller.Login namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace SocialNetwork.API.Controller.Login
{
}
