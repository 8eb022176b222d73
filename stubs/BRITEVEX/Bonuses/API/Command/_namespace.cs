// Stand-in: the namespace BRITEVEX.Bonuses.API.Command, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.Bonuses.API.Command
{
}
