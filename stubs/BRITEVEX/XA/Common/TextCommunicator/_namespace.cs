// Stand-in written from the program's callers: namespace BRITEVEX.XA.Common.TextCommunicator is used here but not held by this program.

namespace BRITEVEX.XA.Common.TextCommunicator
{
}
