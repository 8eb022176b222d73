// Stand-in for the namespace BRITEVEX.AutofacExtensions.Commands, which 089 (the profile's Stash tab) imports; no type of
// it is used there.
namespace BRITEVEX.AutofacExtensions.Commands
{
}
