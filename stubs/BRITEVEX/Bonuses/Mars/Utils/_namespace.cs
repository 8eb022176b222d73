// Stand-in for the namespace BRITEVEX.Bonuses.Mars.Utils, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.Bonuses.Mars.Utils
{
}
