// The BRITEVEX.Authentication.Legacy.Controller namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace BRITEVEX.Authentication.Legacy.Controller
{
}
