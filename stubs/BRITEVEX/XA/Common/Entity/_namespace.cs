// Stand-in for the namespace that 134's GoogleIdService imports as "Entity" (BRITEVEX.XA.Common.Entity); no type of it is
// used.
namespace BRITEVEX.XA.Common.Entity
{
}
