// Stand-in for the BRITEVEX.EventBusExtensions.Common namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.EventBusExtensions.Common
{
}
