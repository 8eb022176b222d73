// The BRITEVEX.Restrictions.API.Service namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Restrictions.API.Service
{
}
