// Stand-in: the namespace BRITEVEX.Feature, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.Feature
{
}
