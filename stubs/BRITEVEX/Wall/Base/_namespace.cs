// Stand-in for the BRITEVEX.Wall.Base namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Wall.Base
{
}
