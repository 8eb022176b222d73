// Stand-in written from the program's callers: namespace BRITEVEX.AutofacExtensions.Attributes is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Attributes
{
}
