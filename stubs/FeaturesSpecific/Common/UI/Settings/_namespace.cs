// Stand-in written from the program's callers: namespace FeaturesSpecific.Common.UI.Settings is used here but not held by this program.

namespace FeaturesSpecific.Common.UI.Settings
{
}
