// Stand-in for the namespace BRITEVEX.Clans.UI, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.Clans.UI
{
}
