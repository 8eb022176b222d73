// Stand-in written from the program's callers: namespace Viper.Extensions is used here but not held by this program.

namespace Viper.Extensions
{
}
