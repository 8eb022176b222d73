// Stand-in for the BRITEVEX.Machines.Shared.Content namespace, which 122's board reward controller imports; no type of it is used there.
namespace BRITEVEX.Machines.Shared.Content
{
}
