// Stand-in for the namespace BRITEVEX.Common.Service, which 089 (the profile's Stash tab) imports; no type of it is used
// there.
namespace BRITEVEX.Common.Service
{
}
