// Stand-in for the BRITEVEX.Machines.Quest.API.UI namespace, which 122's board reward controller imports; no type of it is used there.
namespace BRITEVEX.Machines.Quest.API.UI
{
}
