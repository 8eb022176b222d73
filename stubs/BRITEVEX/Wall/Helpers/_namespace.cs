// Stand-in for the BRITEVEX.Wall.Helpers namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Wall.Helpers
{
}
