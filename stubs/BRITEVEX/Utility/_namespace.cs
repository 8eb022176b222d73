// Stand-in: the namespace BRITEVEX.Utility, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.Utility
{
}
