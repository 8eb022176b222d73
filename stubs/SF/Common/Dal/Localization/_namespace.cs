// Stand-in written from the program's callers: namespace SF.Common.Dal.Localization is used here but not held by this program.

namespace SF.Common.Dal.Localization
{
}
