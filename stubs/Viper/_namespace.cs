// Stand-in written from the program's callers: namespace Viper is used here but not held by this program.

namespace Viper
{
}
