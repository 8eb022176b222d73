// Stand-in written from the program's callers: namespace Core.FeaturesProtocol is used here but not held by this program.

namespace Core.FeaturesProtocol
{
}
