// Stand-in for the namespace BRITEVEX.RemoteResources.API.Modules, which 125/GiftCoupons' send controllers (as SM.RemoteResources.API.Modules) imports; no type of it is used there.
namespace BRITEVEX.RemoteResources.API.Modules
{
}
