// Stand-in for the namespace BRITEVEX.Shared.API.Clan, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.Shared.API.Clan
{
}
