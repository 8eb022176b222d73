// Stand-in for the namespace BRITEVEX.PlayerProfile.Stash._Content, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.PlayerProfile.Stash._Content
{
}
