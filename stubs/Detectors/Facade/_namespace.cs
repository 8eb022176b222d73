// Stand-in written from the program's callers: namespace Detectors.Facade is used here but not held by this program.

namespace Detectors.Facade
{
}
