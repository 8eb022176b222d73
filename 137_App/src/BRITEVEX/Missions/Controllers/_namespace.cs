// The BRITEVEX.Missions.Controllers namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Missions.Controllers
{
}
