// Stand-in written from the program's callers: namespace Melretix.Localization.Api is used here but not held by this program.

namespace Melretix.Localization.Api
{
}
