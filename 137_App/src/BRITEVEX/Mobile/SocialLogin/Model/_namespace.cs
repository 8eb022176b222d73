// The BRITEVEX.Mobile.SocialLogin.Model namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace BRITEVEX.Mobile.SocialLogin.Model
{
}
