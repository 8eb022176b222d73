// Stand-in for the BRITEVEX.Inb namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Inb
{
}
