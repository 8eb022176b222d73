// Stand-in written from the program's callers: namespace Localization.API.PluralText is used here but not held by this program.

namespace Localization.API.PluralText
{
}
