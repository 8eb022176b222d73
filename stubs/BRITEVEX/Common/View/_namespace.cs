// Stand-in for the BRITEVEX.Common.View namespace, which 122's board reward controller imports; no type of it is used there.
namespace BRITEVEX.Common.View
{
}
