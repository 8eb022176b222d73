// Stand-in for the BRITEVEX.Wall.Extensions namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Wall.Extensions
{
}
