// Stand-in written from the program's callers: namespace BRITEVEX.Ext.Utils is used here but not held by this program.

namespace BRITEVEX.Ext.Utils
{
}
