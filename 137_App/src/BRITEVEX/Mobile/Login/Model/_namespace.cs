// The BRITEVEX.Mobile.Login.Model namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace BRITEVEX.Mobile.Login.Model
{
}
