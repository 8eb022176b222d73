// Stand-in for the namespace that 134's GoogleIdService imports as "Native" (BRITEVEX.XA.Common.Native); no type of it is
// used.
namespace BRITEVEX.XA.Common.Native
{
}
