// Stand-in for the BRITEVEX.Platform namespace, which 125/Stories' question presenters imports; no type of it is used there.
namespace BRITEVEX.Platform
{
}
