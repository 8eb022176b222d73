// Stand-in written from the program's callers: namespace BRITEVEX.MegaBonus.Protocol.DrarevelModel is used here but not held by this program.

namespace BRITEVEX.MegaBonus.Protocol.DrarevelModel
{
}
