// Stand-in written from the program's callers: namespace SM.BonusShared.Enums is used here but not held by this program.

namespace SM.BonusShared.Enums
{
}
