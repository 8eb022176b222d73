// Stand-in written from the program's callers: namespace FormulaBase is used here but not held by this program.

namespace FormulaBase
{
}
