// Stand-in for the BRITEVEX.Contracts.OneConnect.Controller namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace BRITEVEX.Contracts.OneConnect.Controller
{
}
